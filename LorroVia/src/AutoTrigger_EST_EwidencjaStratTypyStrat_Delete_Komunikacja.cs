using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// AFTER DELETE trigger that logs deleted EST rows for sending and clears their
    /// KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_EST_EwidencjaStratTypyStrat_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_EST_EwidencjaStratTypyStrat_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The IF covers only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. The KMR delete always runs and matches the
            // short name 'EST', not the full table name.
            dbObj._Text = "\r\nCREATE TRIGGER AutoTrigger_EST_EwidencjaStratTypyStrat_Delete_Komunikacja \r\n    ON EST_EwidencjaStratTypyStrat AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'EST_EwidencjaStratTypyStrat', \r\n        EST_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'EST_EwidencjaStratTypyStrat' and URE_TabelaID = EST_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'EST' AND KMR_TabelaID = EST_ID\r\n\r\nEND\r\n";
            return dbObj;
        }
    }
}
