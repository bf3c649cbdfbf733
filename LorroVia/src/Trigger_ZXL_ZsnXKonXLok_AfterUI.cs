using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds an AFTER UPDATE, INSERT trigger on ZXL_ZsnXKonXLok that marks a contractor for sending.
/// </summary>
public class Trigger_ZXL_ZsnXKonXLok_AfterUI
{
	public static DBStoredObject CreateStoredObject()
	{
DBStoredObject res = new DBStoredObject();
// Brak deklaracji tabel
res._Name = "Trigger_ZXL_ZsnXKonXLok_AfterUI";
res._Typ = DBStoredObjectTypes.TR;
// Every contractor referenced in INSERTED is flagged per statement. A
// null ZXL_KONID becomes 0 and matches nothing unless KON_ID 0 exists.
res._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
create TRIGGER [dbo].[Trigger_ZXL_ZsnXKonXLok_AfterUI] 
   ON  [dbo].[ZXL_ZsnXKonXLok]
   AFTER UPDATE, INSERT
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT isnull(ZXL_KONID,0) FROM INSERTED) 
		AND KON_CzyWysylac = 0
	END
END
";
return res;
	}
}
}
