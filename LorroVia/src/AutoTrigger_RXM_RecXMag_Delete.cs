/*
 * Describes an INSTEAD OF DELETE trigger on RXM_RecXMag as a DBStoredObject. CreateStoredObject
 * fills in the trigger's name, a type value and its full T-SQL body, then returns the object
 * without running any SQL. When APP_NAME() is not one of the three service names, the T-SQL looks
 * up the calling workstation and the table's metadata and may refuse the delete with an error and
 * a rollback. Otherwise it deletes every row listed in DELETED and calls spTZM_ZapiszZmiane with
 * the table name.
 */
using TortaDor;

namespace LorroVia
{
	//Trigger operujący na tabeli RXM_RecXMag przy usuwaniu rekordu
	public class AutoTrigger_RXM_RecXMag_Delete
	{ 
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject newtrigger = new DBStoredObject();
			newtrigger._Name = "AutoTrigger_RXM_RecXMag_Delete";
			newtrigger._Typ = DBStoredObjectTypes.TR;
			// Because the trigger replaces the delete, the final DELETE is the only statement that
			// removes rows. @runCzyBylaZmianaIstotnychPol stays at 1, so every delete counts as a
			// change. SELECT TOP 1 leaves a variable untouched when no row matches, so a host with
			// no STA_Stanowiska entry keeps @runCzyCentrala = 1 and is never blocked.
			newtrigger._Text = @"
CREATE TRIGGER AutoTrigger_RXM_RecXMag_Delete
ON RXM_RecXMag
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXM_RecXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXM_RecXMag'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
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
    WHERE TAM_TabelaNazwa = 'RXM_RecXMag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXM_RecXMag WHERE RXM_ID IN (SELECT d.RXM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXM_RecXMag'

END
";
			return newtrigger;
		}
	}
}
