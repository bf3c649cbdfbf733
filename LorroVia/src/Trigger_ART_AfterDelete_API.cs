/*
 * Builds the description of an AFTER DELETE trigger on ART_Artykuly that keeps a
 * UDS_UsunieteDlaSystemowZewnetrznych row under table name 'ART_Artykuly' for deleted article IDs,
 * with send state 0. The C# side only fills name, type and SQL text and runs nothing itself.
 */
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its one static method is its whole use.
    /// </summary>
    public class Trigger_ART_AfterDelete_API
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject stoObj = new DBStoredObject();
            // Must stay equal to the trigger name in the CREATE statement below, or the name and
            // the text describe different objects.
            stoObj._Name = "Trigger_ART_AfterDelete_API";
            stoObj._Typ = DBStoredObjectTypes.TR;
            // The three service applications are skipped. Deleted IDs that already have a UDS row
            // are reset to 0; every other deleted article gets a new row with state 0.
            stoObj._Text = @"CREATE TRIGGER [dbo].[Trigger_ART_AfterDelete_API]
ON dbo.ART_Artykuly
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
		where  UDS_TabelaID in (select ART_ID from Deleted) and UDS_TabelaNazwa =  'ART_Artykuly')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				set UDS_StanWysylki = 0
			where
				UDS_TabelaID in (select ART_ID from Deleted) and UDS_TabelaNazwa = 'ART_Artykuly'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  
				ART_ID, 'ART_Artykuly',0 FROM Deleted 
			where ART_ID not in (select UDS_TabelaID from UDS_UsunieteDlaSystemowZewnetrznych
				where UDS_TabelaNazwa = 'ART_Artykuly')
		end
    END
    

END
";
            // A new object is built on every call, so callers share nothing.
            return stoObj;
        }
    }
}
