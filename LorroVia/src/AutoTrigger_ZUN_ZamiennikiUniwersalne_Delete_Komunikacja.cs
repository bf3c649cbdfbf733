using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger that records removed ZUN rows in URE_UsunieteRekordy with
    /// URE_CzyWyslane 0 so branches can follow the deletion. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted. The indentation does not scope the KMR delete under the
    /// IF. It always removes the KMR_KomunikacjaRekordy rows keyed by the short name 'ZUN'.
    /// </summary>
    public class AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject t = new DBStoredObject();
            t._Name = "AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete_Komunikacja";
            t._Typ = DBStoredObjectTypes.TR;
            t._Text =
"\r\n" +
"CREATE TRIGGER AutoTrigger_ZUN_ZamiennikiUniwersalne_Delete_Komunikacja \r\n" +
"    ON ZUN_ZamiennikiUniwersalne AFTER DELETE \r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"\r\n" +
"IF EXISTS(SELECT 1 FROM DELETED)\r\n" +
"    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n" +
"        URE_TabelaNazwa, \r\n" +
"        URE_TabelaID, \r\n" +
"        URE_CzyWyslane)\r\n" +
"    SELECT \r\n" +
"        'ZUN_ZamiennikiUniwersalne', \r\n" +
"        ZUN_ID, \r\n" +
"        0 \r\n" +
"    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZUN_ZamiennikiUniwersalne' and URE_TabelaID = ZUN_ID) \r\n" +
"\r\n" +
"    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n" +
"    FROM KMR_KomunikacjaRekordy \r\n" +
"    JOIN DELETED ON KMR_TabelaNazwa = 'ZUN' AND KMR_TabelaID = ZUN_ID\r\n" +
"\r\n" +
"END\r\n";

            return t;
        }

    }

}
