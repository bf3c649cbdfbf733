/*
 * Builds the SQL for a trigger on PXG_PrcXSsg that stamps SEM_Semafor.SEM_ZMIANAPRC with the
 * current time after any insert, delete or update.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class TriggerPXG_Nietypowy
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "TriggerPXG_Nietypowy";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The UPDATE has no WHERE clause, so every SEM_Semafor row is stamped. It runs even
            // when the firing statement affected no rows.
            _Trigger._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerPXG_Nietypowy] 
   ON  dbo.PXG_PrcXSsg
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	SET NOCOUNT ON;
	UPDATE dbo.SEM_Semafor SET SEM_ZMIANAPRC=GETDATE()
END
";
            return _Trigger;

        }
    }
}
