/*
 * Builds a trigger on PRC_PromocjeCenowe, returned as a DBStoredObject of type TR, that writes the
 * current time into SEM_Semafor whenever that table changes.
 */
using TortaDor;

namespace LorroVia
{
    public class TriggerPRC_Nietypowy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "TriggerPRC_Nietypowy";
            o._Typ = DBStoredObjectTypes.TR;
            // With no WHERE clause, SEM_ZMIANAPRC is set on every SEM_Semafor row, for inserts,
            // deletes and updates alike, even when no rows are affected.
            o._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER TriggerPRC_Nietypowy 
   ON  dbo.PRC_PromocjeCenowe
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	SET NOCOUNT ON;
	UPDATE dbo.SEM_Semafor SET SEM_ZMIANAPRC=GETDATE()
END
";
            return o;
        }
    }
}
