using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger that records removed ZSM rows in URE_UsunieteRekordy for
    /// synchronisation, and it behaves the same way. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted. The following KMR_KomunikacjaRekordy delete, matched by
    /// the prefix 'ZSM', runs unconditionally.
    /// </summary>
    public class AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject t = new DBStoredObject();
            t._Name = "AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete_Komunikacja";
            t._Typ = DBStoredObjectTypes.TR;
            t._Text =
"\r\n" +
"CREATE TRIGGER AutoTrigger_ZSM_ZasobyMiedzynarodoweOpisy_Delete_Komunikacja \r\n" +
"    ON ZSM_ZasobyMiedzynarodoweOpisy AFTER DELETE \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"IF EXISTS(SELECT 1 FROM DELETED)\r\n" +
"    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
"        URE_TabelaNazwa, \r\n" +
"        URE_TabelaID, \r\n" +
"        URE_CzyWyslane)\r\n" +
"    SELECT \r\n" +
"        'ZSM_ZasobyMiedzynarodoweOpisy', \r\n" +
"        ZSM_ID, \r\n" +
"        0 \r\n" +
"    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZSM_ZasobyMiedzynarodoweOpisy' and URE_TabelaID = ZSM_ID) \r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN DELETED ON KMR_TabelaNazwa = 'ZSM' AND KMR_TabelaID = ZSM_ID\r\n" +
"\r\n" +
"END\r\n";

            return t;
        }

    }

}
