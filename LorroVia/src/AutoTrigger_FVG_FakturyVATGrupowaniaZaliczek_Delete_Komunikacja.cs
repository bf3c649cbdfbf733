/*
 * Builds an AFTER DELETE trigger on FVG_FakturyVATGrupowaniaZaliczek that adds one
 * URE_UsunieteRekordy row per deleted FVG_ID, with the table name and URE_CzyWyslane set to 0.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_FVG_FakturyVATGrupowaniaZaliczek_Delete_Komunikacja
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_FVG_FakturyVATGrupowaniaZaliczek_Delete_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            // The text is joined from CRLF-ended lines. It has no caller filter, so deletes from
            // any source are logged, and a delete of zero rows logs nothing.
            SO._Text = "CREATE TRIGGER AutoTrigger_FVG_FakturyVATGrupowaniaZaliczek_Delete_Komunikacja \r\n" + 
                "    ON FVG_FakturyVATGrupowaniaZaliczek AFTER DELETE \r\n" + 
                "AS\r\n" + 
                "BEGIN\r\n" + 
                "\r\n" + 
                "    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" + 
                "        URE_TabelaNazwa, \r\n" + 
                "        URE_TabelaID, \r\n" + 
                "        URE_CzyWyslane)\r\n" + 
                "    SELECT \r\n" + 
                "        'FVG_FakturyVATGrupowaniaZaliczek', \r\n" + 
                "        FVG_ID, \r\n" + 
                "        0 \r\n" + 
                "    FROM Deleted \r\n" + 
                "\r\n" + 
                "END\r\n";
            return SO;
        }
    }
}
