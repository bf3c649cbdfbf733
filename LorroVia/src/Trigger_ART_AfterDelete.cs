/*
 * Returns a stored-object record whose CREATE TRIGGER text guards deletes from dbo.ART_Artykuly
 * and removes their dependent batch rows.
 */
namespace LorroVia
{
    using TortaDor;
    public class Trigger_ART_AfterDelete
    {
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "Trigger_ART_AfterDelete";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// The semaphore timestamp is set on every delete, but sessions with one of the three
			// listed application names skip the checks. If any deleted article has a batch used by
			// a warehouse document line, the trigger raises an error and rolls back the whole
			// statement. Otherwise the trigger removes that article's rows from
			// PTM_PartieTowarowMagazynowych, and a failed removal also rolls back.
			dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_ART_AfterDelete]
ON [dbo].[ART_Artykuly]
AFTER DELETE
AS
BEGIN
    SET NOCOUNT ON
	UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaArtykulow=GETDATE()
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 

        if exists
        (
            select 1 from DELETED
            join PTM_PartieTowarowMagazynowych WITH (NOLOCK) on PTM_ARTID = ART_ID
            join DML_DokumentyMagazynoweLinijki WITH (noLOCK) on DML_PTMID = PTM_ID
        )   
	    BEGIN
            RAISERROR('Istnieją dokumenty magazynowe', 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    
        delete from PTM_PartieTowarowMagazynowych WITH (ROWLOCK) where PTM_ARTID in (select ART_ID from deleted)    
	    if @@error<>0
	    BEGIN
            RAISERROR('Błąd usuwania z tabeli PTM_PartieTowarowMagazynowych', 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
		
    END

    
END
";
			return dbObj;
        }
    }
}
