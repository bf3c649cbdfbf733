/*
 * Builds the descriptor for an AFTER DELETE trigger on ZGM_ZestawyGrupyModyfikacji that records
 * deleted IDs in UDS_UsunieteDlaSystemowZewnetrznych under the full table name. Sessions whose
 * APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting leave UDS untouched.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    public class Trigger_ZGM_AfterDelete_API
    {
        /// <summary>
        /// Existing UDS rows for deleted IDs are reset to send state 0; deleted IDs
        /// with no UDS row get a new row with send state 0.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
			StoredObject._Name = "Trigger_ZGM_AfterDelete_API";
			StoredObject._Typ = DBStoredObjectTypes.TR;
			// The update runs before the insert, and the insert's NOT EXISTS filter limits it to
			// IDs still missing from UDS. The IF EXISTS guard only skips an update that would
			// match nothing. The insert block runs unconditionally. For example, deleting IDs 5
			// and 7 with only 5 already present resets 5 to state 0 and inserts 7.
			StoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ZGM_AfterDelete_API]
ON [dbo].[ZGM_ZestawyGrupyModyfikacji]
AFTER DELETE
AS
BEGIN
    SET NOCOUNT ON
   
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
		if exists 
		(select * from UDS_UsunieteDlaSystemowZewnetrznych with (nolock)
		where  UDS_TabelaID in (select ZGM_ID from Deleted) and UDS_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				set UDS_StanWysylki = 0
			where
				UDS_TabelaID in (select ZGM_ID from Deleted) and UDS_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  
				ZGM_ID, 'ZGM_ZestawyGrupyModyfikacji',0 FROM Deleted 
			where not exists (select 1 from UDS_UsunieteDlaSystemowZewnetrznych u
				where u.UDS_TabelaID = Deleted.ZGM_ID and u.UDS_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji')
		end
    END
    

END
";
			
			return StoredObject;
        }
    }
};
