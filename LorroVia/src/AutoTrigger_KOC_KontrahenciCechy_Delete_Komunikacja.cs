using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger on KOC_KontrahenciCechy. It logs the deleted rows in
    /// URE_UsunieteRekordy as not yet sent and removes their 'KOC' bookkeeping rows. Only deleted
    /// IDs not already in URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_KOC_KontrahenciCechy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _retVal = new DBStoredObject();
            _retVal._Name = "AutoTrigger_KOC_KontrahenciCechy_Delete_Komunikacja";
            _retVal._Typ = DBStoredObjectTypes.TR;
            _retVal._Text =
              "\r\n" +
             "CREATE TRIGGER AutoTrigger_KOC_KontrahenciCechy_Delete_Komunikacja \r\n" +
             "    ON KOC_KontrahenciCechy AFTER DELETE \r\n" +
             "AS\r\n" +
             "BEGIN\r\n" +
             "\r\n" +
             "IF EXISTS(SELECT 1 FROM DELETED)\r\n" +
             "    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
             "        URE_TabelaNazwa, \r\n" +
             "        URE_TabelaID, \r\n" +
             "        URE_CzyWyslane)\r\n" +
             "    SELECT \r\n" +
             "        'KOC_KontrahenciCechy', \r\n" +
             "        KOC_ID, \r\n" +
             "        0 \r\n" +
             "    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KOC_KontrahenciCechy' and URE_TabelaID = KOC_ID) \r\n" +
             "\r\n" +
             "    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
             "    FROM KMR_KomunikacjaRekordy \r\n" +
             "    JOIN DELETED ON KMR_TabelaNazwa = 'KOC' AND KMR_TabelaID = KOC_ID\r\n" +
             "\r\n" +
             "END\r\n";
            return _retVal;
        }
    }
}
