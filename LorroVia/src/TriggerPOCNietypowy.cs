/*
 * Returns a stored-object record for a trigger that, after any insert, update or delete on
 * dbo.POC_PoleceniaCentral, stamps the current time into every dbo.SEM_Semafor row.
 */
namespace LorroVia
{
    using TortaDor;
    public class TriggerPOCNietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "TriggerPOCNietypowy";
			dbObj._Typ = DBStoredObjectTypes.TR;
			// SQL Server runs the trigger once per statement, so the timestamp is refreshed even
			// when no rows change.
			dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER TriggerPOCNietypowy
   ON  dbo.POC_PoleceniaCentral
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	UPDATE dbo.SEM_Semafor SET SEM_ZmianaRozkazowCentrali=GETDATE()
END

";
			return dbObj;
        }
    }
}
