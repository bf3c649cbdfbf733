using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    /// <summary>
    /// AFTER DELETE trigger that queues deleted AIZ rows in URE_UsunieteRekordy as not yet sent,
    /// then drops their KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Delete_Komunikacja
    {
        /// <summary>
        /// The insert skips only those deleted IDs that are already queued. Rows in the same batch
        /// that are not yet queued are still inserted.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
            StoredObject._Name = "AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Delete_Komunikacja";
            StoredObject._Typ = DBStoredObjectTypes.TR;
            StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Delete_Komunikacja 
    ON AIZ_ArtykulyIndeksyZewnetrzne AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'AIZ_ArtykulyIndeksyZewnetrzne', 
        AIZ_ID, 
        0 
    FROM Deleted D
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'AIZ_ArtykulyIndeksyZewnetrzne' and URE_TabelaID = D.AIZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'AIZ' AND KMR_TabelaID = AIZ_ID

END
";
			
			return StoredObject;
        }
    }
};
