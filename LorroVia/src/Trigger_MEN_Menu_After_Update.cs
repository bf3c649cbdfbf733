/*
 * Produces a stored-object description whose SQL text defines an AFTER UPDATE trigger on MEN_Menu.
 * The trigger makes any update that touches menu rows with ID 1, 2 or 3 fail and roll back, unless
 * the connection's application name is one of three exempt names.
 */
namespace LorroVia {
    using TortaDor;
    
    
    public class Trigger_MEN_Menu_After_Update {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_MEN_Menu_After_Update";
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // One matching row is enough to reject the batch: updating rows 2 and 7 together rolls
            // back the whole statement, so row 7 is left unchanged as well.
            objDBStoredObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_MEN_Menu_After_Update] 
   ON  [dbo].[MEN_Menu] 
   AFTER Update
AS 
BEGIN
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		IF EXISTS (SELECT d.MEN_ID FROM INSERTED d WHERE MEN_ID in (1,2,3))
		BEGIN
			RAISERROR('Obiekt domyślny - nie można edytować.', 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END
		SET NOCOUNT ON;
	end
   

END
";
            return objDBStoredObject;
        }
    }
}
