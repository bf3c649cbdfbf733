/*
 * Describes, as a TR stored object, an INSTEAD OF DELETE trigger on RXU_RopXUdh. For callers other
 * than the listed service applications, it applies the head-office rule and, if that fires, raises
 * an error and rolls back. Otherwise it deletes the rows whose RXU_ID appears in DELETED and calls
 * dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
	public class AutoTrigger_RXU_RopXUdh_Delete
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RXU_RopXUdh_Delete";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Because the trigger replaces the delete, the closing DELETE by RXU_ID is what
			// actually removes rows. No dependent tables are checked, and nothing is logged. The
			// rule refuses only when the matched station is not head office, the TAM flags are
			// two-way 0, non-deletable 0 and send-data 1, and the station's last activity is
			// earlier than now plus 11 months.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXU_RopXUdh_Delete
ON RXU_RopXUdh
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXU_RopXUdh'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXU_RopXUdh'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'RXU_RopXUdh' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXU_RopXUdh WHERE RXU_ID IN (SELECT d.RXU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXU_RopXUdh'

END
";
			return dbObj;
		}
	}
}
