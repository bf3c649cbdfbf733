/*
 * Builds the SQL for an AFTER DELETE, UPDATE trigger on FPL_FormyPlatnosci. The trigger removes
 * the DAS_DashBoardKomunikacja rows tagged with that table for the affected payment-form IDs.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class TriggerFPL_Nietypowy
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "TriggerFPL_Nietypowy";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // On UPDATE, Deleted holds the old row images, so updated forms also lose their
            // dashboard entries, matched by their previous FPL_ID.
            _Trigger._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER TriggerFPL_Nietypowy 
   ON  dbo.FPL_FormyPlatnosci
   AFTER DELETE,UPDATE
AS 
BEGIN
	DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK) 
	WHERE DAS_Tabela='FPL_FormyPlatnosci' AND DAS_DanaID IN (SELECT FPL_ID FROM Deleted)
END
";
            return _Trigger;

        }
    }
}
