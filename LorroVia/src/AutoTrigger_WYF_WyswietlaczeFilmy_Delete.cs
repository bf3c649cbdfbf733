/*
 * Builds, as SQL text in a DBStoredObject, an INSTEAD OF DELETE trigger on WYF_WyswietlaczeFilmy
 * that removes the dependent rows and then the requested rows itself. For callers other than
 * ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting it first runs the head-office check, which can
 * roll back and end the delete. Afterwards it logs one entry per deleted row.
 */
using TortaDor;
namespace LorroVia
{
	public class AutoTrigger_WYF_WyswietlaczeFilmy_Delete
	{
		/// <summary>
		/// Returns a new object on each call; the SQL is only stored in _Text, not executed here.
		/// </summary>
		public static DBStoredObject CreateStoredObject() 
		{
			DBStoredObject Result = new DBStoredObject();
			Result._Name="AutoTrigger_WYF_WyswietlaczeFilmy_Delete";
			Result._Typ = DBStoredObjectTypes.TR;
			// @runCzyBylaZmianaIstotnychPol is set to 1 and never changed, so every delete counts
			// as a change. The check then rests only on the workstation flag, the table flags and
			// the activity date. For every caller, exempt or not, rows in
			// ZWF_ZadaniaWyswietlaniaFilmow whose ZWF_WYFID equals a deleted WYF_ID are removed
			// before the WYF rows, so dependents go first. Example: deleting WYF_ID 9 first
			// deletes every ZWF row with ZWF_WYFID 9.
			Result._Text = @"
CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Delete
ON WYF_WyswietlaczeFilmy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WYF_WyswietlaczeFilmy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WYF_WyswietlaczeFilmy'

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
    WHERE TAM_TabelaNazwa = 'WYF_WyswietlaczeFilmy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
-- FK_CD_ZWF_ZadaniaWyswietlaniaFilmow_WYF_WyswietlaczeFilmy ZWF_ZadaniaWyswietlaniaFilmow.ZWF_WYFID -> WYF_ID
IF EXISTS (SELECT x.ZWF_WYFID FROM ZWF_ZadaniaWyswietlaniaFilmow x JOIN DELETED d ON x.ZWF_WYFID = d.WYF_ID)
    DELETE FROM ZWF_ZadaniaWyswietlaniaFilmow WHERE ZWF_WYFID IN (SELECT d.WYF_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT WYF_ID, WYF_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'WYF_WyswietlaczeFilmy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM WYF_WyswietlaczeFilmy WHERE WYF_ID IN (SELECT d.WYF_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'WYF_WyswietlaczeFilmy'

END
";
			// Log entries are written per deleted row from WYF_ID and WYF_Nazwa before the final
			// DELETE runs. spTZM_ZapiszZmiane is called once, after that DELETE, for every caller.
			return Result;
		}
	}
}
