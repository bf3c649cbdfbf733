/*
 * Builds the descriptor for an AFTER DELETE trigger on ROP_RodzajePobytu. The trigger undoes a
 * delete that contains a default stay type or one offered for online booking. The default check
 * runs first, so a row with both flags reports only the first message. Sessions with one of the
 * three listed APP_NAME values delete without either check.
 */
using TortaDor;
namespace LorroVia
{
    public class Trigger_ROP_RodzajePobytu_AfterDelete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "Trigger_ROP_RodzajePobytu_AfterDelete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The trigger runs after the rows are gone, so a refusal uses ROLLBACK TRAN, which
            // undoes the caller's whole transaction.
            dbStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ROP_RodzajePobytu_AfterDelete]
ON dbo.ROP_RodzajePobytu
AFTER DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
	IF EXISTS (SELECT d.ROP_ID FROM DELETED d WHERE d.ROP_CzyDomyslny = 1)
    BEGIN
        RAISERROR('Domyślny roodzaj pobytu - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

	IF EXISTS (SELECT d.ROP_ID FROM DELETED d WHERE d.ROP_CzyDostepneOnLine = 1)
    BEGIN
        RAISERROR('Rodzaj pobytu udostępniony dla systemy rezerwacji OnLine.', 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
END 




END
";
            return dbStoredObject;
        }
    }
}
