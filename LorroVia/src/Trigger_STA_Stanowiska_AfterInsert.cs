/*
 * Produces a DBStoredObject with the T-SQL of an AFTER INSERT trigger on dbo.STA_Stanowiska. For
 * applications other than the three listed names, it adds a station-level PAR_Parametry row for
 * the new stations and clears URE_UsunieteRekordy entries for the same STA_ID values.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_STA_Stanowiska_AfterInsert
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			o._Name = "Trigger_STA_Stanowiska_AfterInsert";
			o._Typ = DBStoredObjectTypes.TR;
			// The new parameter row takes PAR_ID = -STA_ID, so station 7 gets PAR_ID -7, and only
			// PAR_STAID is set. The NOT EXISTS test covers all inserted stations together: if any
			// of them already has such a row, none are added.
			o._Text =
@"CREATE TRIGGER [dbo].[Trigger_STA_Stanowiska_AfterInsert]
ON dbo.STA_Stanowiska
AFTER INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN
	IF NOT EXISTS
	(
		SELECT PAR_ID 
		FROM dbo.PAR_Parametry 
		WHERE
			PAR_LGRID IS NULL 
			AND PAR_LOKID IS NULL 
			AND PAR_SSGID IS NULL 
			AND PAR_SSPID IS NULL 
			AND PAR_STAID IN (SELECT STA_ID FROM INSERTED)
	)
	INSERT INTO dbo.PAR_Parametry
    ( 
		PAR_ID ,
		PAR_LGRID ,
		PAR_LOKID ,
		PAR_SSGID ,
		PAR_SSPID ,
		PAR_STAID 
    )
	select 
		(-1) * STA_ID , -- PAR_ID - int
	    null , -- PAR_LGRID - smallint
	    NULL , -- PAR_LOKID - int
	    null, -- PAR_SSGID - smallint
	    null, -- PAR_SSPID - int
	    STA_ID -- PAR_STAID - int
	FROM INSERTED

    DELETE FROM dbo.URE_UsunieteRekordy
    WHERE URE_TabelaNazwa = 'STA_Stanowiska' AND URE_TabelaID in (select STA_ID from INSERTED)
end
		


END
";
			return o;
		}
	}
}
