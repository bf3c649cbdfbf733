/*
 * Produces a stored-object description whose SQL text defines an AFTER INSERT, UPDATE trigger on
 * ZSL_ZamowieniaSzablonyLinijki. The trigger raises non-positive content values to 1.
 */
namespace LorroVia {
    using TortaDor;
    
    
    public class Trigger_ZSL_ZamowieniaSzablonyLinijki_AfterUI {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_ZSL_ZamowieniaSzablonyLinijki_AfterUI";
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Only rows in the current batch are touched. A null, 0 or -2 in ZSL_Zawartosc becomes
            // 1, while 3 stays 3, and the three exempt application names skip the correction
            // entirely.
            objDBStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ZSL_ZamowieniaSzablonyLinijki_AfterUI]
ON dbo.ZSL_ZamowieniaSzablonyLinijki
AFTER  UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
        UPDATE ZSL_ZamowieniaSzablonyLinijki
        set ZSL_Zawartosc = 1
        where ISNULL(ZSL_Zawartosc,0)<=0 
        and ZSL_ID in (select ZSL_ID from INSERTED)
    END

    

END
";
            return objDBStoredObject;
        }
    }
}
