using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Marks the linked contractor for sending after KXB_KonXBra changes, except for service
    /// callers. A multi-row statement flags every contractor it touches. The KON_CzyWysylac = 0
    /// filter avoids rewriting rows that are already flagged.
    /// </summary>
    public class Trigger_KXB_KonXBra_AfterUI
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "Trigger_KXB_KonXBra_AfterUI";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_KXB_KonXBra_AfterUI] 
   ON  [dbo].[KXB_KonXBra]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT KXB_KONID FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
            return dbObj;
        }
    }
}
