/*
 * Builds the definition of an AFTER INSERT, UPDATE trigger on TRX_TrasyPowiazania. Outside the
 * three service application sessions, it sets KON_CzyWysylac to 1 on the KON_Kontrahenci rows
 * named by TRX_KONID, changing only rows where it is still 0.
 */
namespace LorroVia
{
    public class Trigger_TRX_TrasyPowiazania_AfterUI
    {
        /// <summary>
        /// Returns a new object on each call. Only INSERTED is read, so when an update changes
        /// TRX_KONID, only the newly named KON_Kontrahenci row is flagged and the previous one
        /// keeps its value.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "Trigger_TRX_TrasyPowiazania_AfterUI";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Every row in INSERTED is taken, so in a multi-row statement each contractor
            // is flagged. A null TRX_KONID becomes 0.
            obj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
create TRIGGER [dbo].[Trigger_TRX_TrasyPowiazania_AfterUI] 
   ON  [dbo].[TRX_TrasyPowiazania]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT isnull(TRX_KONID,0) FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
            return obj;
        }

    }

}
