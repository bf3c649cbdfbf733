/*
 * Builds a stored-object definition of type TR whose trigger stamps SEM_ZmianaArtykulowUkrytych
 * with the current time after any insert, update or delete on ARU_ArtykulyUkryte.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_ARU_AfterUDI
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"Trigger_ARU_AfterUDI";
            o._Typ = DBStoredObjectTypes.TR;
            // The UPDATE has no WHERE clause, so every SEM_Semafor row is stamped, once for each
            // statement.
            o._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER Trigger_ARU_AfterUDI
   ON  dbo.ARU_ArtykulyUkryte
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	SET NOCOUNT ON;
	UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaArtykulowUkrytych=GETDATE()
END
";
            return o;
        }
    }
}
