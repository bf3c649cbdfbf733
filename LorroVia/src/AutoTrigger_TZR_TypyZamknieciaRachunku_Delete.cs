/*
 * Builds the definition of an INSTEAD OF DELETE trigger that performs deletes from
 * TZR_TypyZamknieciaRachunku itself. Connections other than S4HSerwis, S4HSerwisApp and
 * SQLRemoting must pass the central-office rule, may not delete TZR_ID 1, and may not delete a
 * type still referenced from DSR_DokumentySprzedazyRachunki or FPL_FormyPlatnosci. For every
 * connection, the TXS_TzrXSsp link rows of the deleted types are then removed. Non-service
 * connections also log each deleted row through spLOG_ZapiszAuto, before the rows are deleted and
 * spTZM_ZapiszZmiane is called.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_TZR_TypyZamknieciaRachunku_Delete
    {
        /// <summary>
        /// Returns a new object holding the trigger name, the type value TR and the T-SQL text; the
        /// method itself runs no SQL.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_TZR_TypyZamknieciaRachunku_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The central-office rule takes the most recently active STA_Stanowiska row for
            // HOST_NAME() and the TAM_TabeleMetadane flags for this table. Example: the station is
            // not central, two-way sending is 0, non-deletable is 0, sending is 1 and it was last
            // active yesterday; yesterday is before now plus 11 months, so the delete is refused.
            // With no station row CzyCentrala stays 1, and with no metadata row two-way sending
            // stays 1, so the rule does not fire. The TZR_ID 1 check and the reference checks come
            // after it, and a single match among the deleted rows aborts the whole statement.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_TZR_TypyZamknieciaRachunku_Delete
ON TZR_TypyZamknieciaRachunku
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TZR_TypyZamknieciaRachunku'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TZR_TypyZamknieciaRachunku'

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
    WHERE TAM_TabelaNazwa = 'TZR_TypyZamknieciaRachunku' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.TZR_ID FROM DELETED d WHERE TZR_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSR_DokumentySprzedazyRachunki_TZR_TypyZamknieciaRachunku DSR_DokumentySprzedazyRachunki.DSR_TZRID -> TZR_ID
    IF EXISTS (SELECT x.DSR_TZRID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_TZRID = d.TZR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'TZR' AND KMR_TabelaID IN 
            (SELECT x.DSR_TZRID FROM DSR_DokumentySprzedazyRachunki x JOIN DELETED d ON x.DSR_TZRID = d.TZR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSR_DokumentySprzedazyRachunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FPL_FormyPlatnosci_TZR_TypyZamknieciaRachunku FPL_FormyPlatnosci.FPL_TZRID -> TZR_ID
    IF EXISTS (SELECT x.FPL_TZRID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_TZRID = d.TZR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'TZR' AND KMR_TabelaID IN 
            (SELECT x.FPL_TZRID FROM FPL_FormyPlatnosci x JOIN DELETED d ON x.FPL_TZRID = d.TZR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FPL_FormyPlatnosci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_TXS_TzrXSsp_TZR_TypyZamknieciaRachunku TXS_TzrXSsp.TXS_TZRID -> TZR_ID
IF EXISTS (SELECT x.TXS_TZRID FROM TXS_TzrXSsp x JOIN DELETED d ON x.TXS_TZRID = d.TZR_ID)
    DELETE FROM TXS_TzrXSsp WHERE TXS_TZRID IN (SELECT d.TZR_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT TZR_ID, TZR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'TZR_TypyZamknieciaRachunku',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM TZR_TypyZamknieciaRachunku WHERE TZR_ID IN (SELECT d.TZR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'TZR_TypyZamknieciaRachunku'

END
";
            // Log entries take the operator and station IDs from the station lookup, so these are
            // NULL when no station matched. Service connections skip the checks and the logging,
            // but they still get the link cleanup and the delete.
            return storedObject;
        }
    }
}
