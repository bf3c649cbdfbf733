namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds an AFTER INSERT/UPDATE trigger that marks the referenced contractor for sending. Every
    /// row of INSERTED is looked at, so a multi-row statement flags each referenced
    /// contractor. A null WAR_KONID maps to 0.
    /// </summary>
    public class Trigger_WAR_WartosciRaportuManagerskiego_AfterUI
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_WAR_WartosciRaportuManagerskiego_AfterUI";
            dbObj._Typ=DBStoredObjectTypes.TR;
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
create TRIGGER [dbo].[Trigger_WAR_WartosciRaportuManagerskiego_AfterUI] 
   ON  [dbo].[WAR_WartosciRaportuManagerskiego]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT isnull(WAR_KONID,0) FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
            return dbObj;
        }
    }
}
