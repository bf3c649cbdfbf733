/*
 * Produces an AFTER INSERT, UPDATE trigger on KXK_KonXKoc that copies the contractor's
 * KON_CzyWysylac flag into KXK_CzyWysylac. The trigger does nothing for the three listed
 * application names.
 */
namespace LorroVia
{
    using TortaDor;

    public class Trigger_KXK_KonXKoc_AfterUI
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_KXK_KonXKoc_AfterUI";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // Both the flag that is read and the row that is updated come from TOP 1 over INSERTED
            // without ORDER BY, so one row per statement is handled. If no contractor matches
            // KXK_KONID, the left join yields null and the flag is set to null.
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
create TRIGGER [dbo].[Trigger_KXK_KonXKoc_AfterUI] 
   ON  [dbo].[KXK_KonXKoc]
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
		left outer join KON_Kontrahenci K with (nolock) on K.KON_ID = I.KXK_KONID 

		UPDATE KXK_KonXKoc WITH (ROWLOCK) SET KXK_CzyWysylac = @KON_CzyWysylac
		WHERE KXK_ID IN (SELECT TOP 1 KXK_ID FROM INSERTED) 
	END
END
";
            return dbObj;
        }
    }
}
