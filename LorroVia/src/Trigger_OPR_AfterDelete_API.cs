/*
 * Produces a stored-object description whose SQL text defines an AFTER DELETE trigger on
 * OPR_Operatorzy. The trigger logs each deleted operator ID in UDS_UsunieteDlaSystemowZewnetrznych
 * under the table name 'OPR_Operatorzy' with send state 0, and is skipped for the three exempt
 * application names.
 */
namespace LorroVia {
    using TortaDor;
    
    
    public class Trigger_OPR_AfterDelete_API {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_OPR_AfterDelete_API";
            // Example: deleting IDs 4 and 9 when 4 is already logged for 'OPR_Operatorzy' sets
            // that row's state back to 0 and adds one row for 9. Both statements also match on
            // table name, so entries with ID 4 that belong to other tables are neither reset nor
            // block the insert.
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Deleted IDs that already have a row are reset to 0; every other deleted ID in the
            // batch gets a new row.
            objDBStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_OPR_AfterDelete_API]
ON dbo.OPR_Operatorzy
AFTER DELETE
AS
BEGIN
    SET NOCOUNT ON
   
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
		if exists 
		(select * from UDS_UsunieteDlaSystemowZewnetrznych with (nolock)
		where  UDS_TabelaID in (select OPR_ID from Deleted) and UDS_TabelaNazwa = 'OPR_Operatorzy')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				set UDS_StanWysylki = 0
			where
				UDS_TabelaID in (select OPR_ID from Deleted) and UDS_TabelaNazwa = 'OPR_Operatorzy'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  
				OPR_ID, 'OPR_Operatorzy',0 FROM Deleted 
			where OPR_ID not in (select UDS_TabelaID from UDS_UsunieteDlaSystemowZewnetrznych
				where UDS_TabelaNazwa = 'OPR_Operatorzy')
		end
    END
    

END
";
            return objDBStoredObject;
        }
    }
}
