using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the trigger on KXS_KonXBrs that marks a linked contractor for sending.
    /// </summary>
    public class Trigger_KXS_KonXBrs_AfterUI
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_KXS_KonXBrs_AfterUI";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Every contractor referenced by an inserted row gets KON_CzyWysylac set
            // to 1. The filter KON_CzyWysylac = 0 avoids rewriting rows that are already flagged.
            // Service sessions are excluded by APP_NAME().
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_KXS_KonXBrs_AfterUI] 
   ON  [dbo].[KXS_KonXBrs]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT KXS_KONID FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
            return dbObj;
        }
    }
}
