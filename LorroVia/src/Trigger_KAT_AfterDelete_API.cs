namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Builds the AFTER DELETE trigger that records deleted categories in
    /// UDS_UsunieteDlaSystemowZewnetrznych with send state 0.
    /// </summary>
    public class Trigger_KAT_AfterDelete_API
    {
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "Trigger_KAT_AfterDelete_API";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Deleted IDs that are already logged have their existing entries reset, and the other
			// IDs in the same batch are added as new rows. Deletes from the service
			// applications are not logged.
			dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_KAT_AfterDelete_API]
ON dbo.KAT_Kategorie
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
		where  UDS_TabelaID in (select KAT_ID from Deleted) and UDS_TabelaNazwa = 'KAT_Kategorie')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				set UDS_StanWysylki = 0
			where
				UDS_TabelaID in (select KAT_ID from Deleted) and UDS_TabelaNazwa = 'KAT_Kategorie'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  
				KAT_ID, 'KAT_Kategorie',0 FROM Deleted 
			where not exists (select 1 from UDS_UsunieteDlaSystemowZewnetrznych u
				where u.UDS_TabelaID = Deleted.KAT_ID and u.UDS_TabelaNazwa = 'KAT_Kategorie')
		end
    END
    

END
";
			return dbObj;
        }
    }
}
