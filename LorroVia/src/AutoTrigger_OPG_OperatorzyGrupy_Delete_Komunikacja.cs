using TortaDor;

namespace LorroVia {
    /// <summary>
    /// Trigger 'AutoTrigger_OPG_OperatorzyGrupy_Delete_Komunikacja' na 'OPG_OperatorzyGrupy'
    /// </summary>
    public class AutoTrigger_OPG_OperatorzyGrupy_Delete_Komunikacja {
        /// <summary>
        /// Tworzenie obiektu dla bazodanowego obiektu programistycznego
        /// </summary>
        static public DBStoredObject CreateStoredObject() {
            // Builds the AFTER DELETE trigger that records deleted user-group links for
            // replication.
            var obj = new DBStoredObject();
            obj._Name = "AutoTrigger_OPG_OperatorzyGrupy_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup is
            // outside that IF and always runs. It matches the short name 'OPG', while URE uses the
            // full table name.
            obj._Text = "\r\nCREATE TRIGGER AutoTrigger_OPG_OperatorzyGrupy_Delete_Komunikacja \r\n    ON OPG_OperatorzyGrupy AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'OPG_OperatorzyGrupy', \r\n        OPG_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OPG_OperatorzyGrupy' and URE_TabelaID = OPG_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'OPG' AND KMR_TabelaID = OPG_ID\r\n\r\nEND\r\n";
            return obj;
        }
    }
}
