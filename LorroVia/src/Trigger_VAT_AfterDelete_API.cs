/*
 * Builds, as a DBStoredObject of type TR, the script for an AFTER DELETE trigger on VAT_VAT that
 * queues each deleted VAT_ID in UDS_UsunieteDlaSystemowZewnetrznych under the name 'VAT_VAT' with
 * UDS_StanWysylki 0.
 */
using TortaDor;
namespace LorroVia
{
	public class Trigger_VAT_AfterDelete_API
	{
		/// <summary>
		/// Returns a new object on each call.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject o = new DBStoredObject();
			o._Name = "Trigger_VAT_AfterDelete_API";
			o._Typ = DBStoredObjectTypes.TR;
			// If any deleted id already has an entry, existing entries are reset to
			// UDS_StanWysylki 0 and the deleted ids without an entry are added as new rows.
			o._Text = 
@"CREATE TRIGGER [dbo].[Trigger_VAT_AfterDelete_API]
ON [dbo].[VAT_VAT]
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
		where  UDS_TabelaID in (select VAT_ID from Deleted) and UDS_TabelaNazwa = 'VAT_VAT')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				set UDS_StanWysylki = 0
			where
				UDS_TabelaID in (select VAT_ID from Deleted) and UDS_TabelaNazwa = 'VAT_VAT'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)
				(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  
				VAT_ID, 'VAT_VAT',0 FROM Deleted 
			where not exists (select * from UDS_UsunieteDlaSystemowZewnetrznych u
				where u.UDS_TabelaID = Deleted.VAT_ID and u.UDS_TabelaNazwa = 'VAT_VAT')
		end
    END
    

END
";
			// Deletes run from the S4HSerwis, S4HSerwisApp or SQLRemoting sessions skip both
			// statements, so their ids are neither added nor reset.
			return o;
		}
	}
}
