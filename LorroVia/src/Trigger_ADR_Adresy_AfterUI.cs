/*
 * Produces an AFTER INSERT, UPDATE trigger on ADR_Adresy that, for callers other than the named
 * service applications, copies the linked contractor's KON_CzyWysylac into ADR_CzyWysylac. The
 * flag is read with TOP 1 from INSERTED left-joined to KON_Kontrahenci. The ADR_ID to update is
 * picked by a separate TOP 1 over INSERTED. A missing contractor or a null flag is stored as 0.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_ADR_Adresy_AfterUI
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "Trigger_ADR_Adresy_AfterUI";
            storedObject._Typ = DBStoredObjectTypes.TR;
            storedObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[Trigger_ADR_Adresy_AfterUI] 
   ON  dbo.ADR_Adresy
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		DECLARE @KON_CzyWysylac BIT
	    SELECT TOP 1 @KON_CzyWysylac = KON_CzyWysylac FROM INSERTED I 
		left outer join KON_Kontrahenci K with (nolock) on K.KON_ID = I.ADR_KONID 

		UPDATE ADR_Adresy WITH (ROWLOCK) SET ADR_CzyWysylac = isnull(@KON_CzyWysylac,0)
		WHERE ADR_ID IN (SELECT TOP 1 ADR_ID FROM INSERTED) 
	END
END
";


            return storedObject;
        }
    }
}
