/*
 * Returns a stored-object record for an INSTEAD OF DELETE trigger on ERR_ErrorsSQL.
 */
namespace LorroVia
{
    using TortaDor;
    public class Trigger_ERR_ErrorsSQL_DeleteNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "Trigger_ERR_ErrorsSQL_DeleteNietypowy";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Because this trigger replaces the delete, the rows are only removed by its own
			// DELETE matched on ERR_ID. SQL Server does not fire the same INSTEAD OF trigger again
			// for that inner statement.
			dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_ERR_ErrorsSQL_DeleteNietypowy]
ON [dbo].[ERR_ErrorsSQL]
INSTEAD OF DELETE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'ERR_ErrorsSQL'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'ERR_ErrorsSQL'

    DELETE FROM ERR_ErrorsSQL WHERE ERR_ID IN (SELECT d.ERR_ID FROM DELETED d)

  

    

END

";
			return dbObj;
        }
    }
}
