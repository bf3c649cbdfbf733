/*
 * Builds the definition of an INSTEAD OF DELETE trigger on RSS_RezerwacjeStolikowStatusy and
 * returns it as a DBStoredObject. For sessions whose APP_NAME() is not S4HSerwis, S4HSerwisApp or
 * SQLRemoting, the trigger checks the workstation and table metadata, refuses protected or
 * referenced rows, and writes one log entry per deleted row. Service sessions skip all of that. In
 * both cases it then deletes the rows itself by RSS_ID and calls spTZM_ZapiszZmiane once with the
 * table name.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete
    {
        /// <summary>
        /// Each call returns a new object and reads no other state.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            // _Name matches the name in the CREATE TRIGGER statement of _Text.
            dbStoredObject._Name = "AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Checks run in order, and the first failure raises a severity 16 error, rolls back
            // and returns, so nothing is deleted or logged. The order is the same central-station
            // rule as the insert trigger, then any deleted row with RSS_ID 1, then any
            // RSN_RezerwacjeStolikowNaglowki row whose RSN_RSSID points at a deleted row. Example:
            // deleting IDs 1 and 5 fails on ID 1 even if nothing references 5. Each log entry uses
            // RSS_Nazwa as its text, LOTID 3 and the deleted RSS_ID as its key.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSS_RezerwacjeStolikowStatusy_Delete
ON RSS_RezerwacjeStolikowStatusy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSS_RezerwacjeStolikowStatusy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSS_RezerwacjeStolikowStatusy'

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
    WHERE TAM_TabelaNazwa = 'RSS_RezerwacjeStolikowStatusy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.RSS_ID FROM DELETED d WHERE RSS_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RSN_RezerwacjeStolikowNaglowki_RSS_RezerwacjeStolikowStatusy RSN_RezerwacjeStolikowNaglowki.RSN_RSSID -> RSS_ID
    IF EXISTS (SELECT x.RSN_RSSID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_RSSID = d.RSS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RSS' AND KMR_TabelaID IN 
            (SELECT x.RSN_RSSID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_RSSID = d.RSS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RSN_RezerwacjeStolikowNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RSS_ID, RSS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RSS_RezerwacjeStolikowStatusy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RSS_RezerwacjeStolikowStatusy WHERE RSS_ID IN (SELECT d.RSS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RSS_RezerwacjeStolikowStatusy'

END
";

            // The logging loop repeats the same session-name test as the checks, so service
            // sessions reach the final DELETE without any log entry. That DELETE removes every row
            // whose RSS_ID appears in DELETED.
            return dbStoredObject;
        }
    }
}
