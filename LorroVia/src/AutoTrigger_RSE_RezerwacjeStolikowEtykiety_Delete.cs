/*
 * Builds the descriptor of an INSTEAD OF DELETE trigger on RSE_RezerwacjeStolikowEtykiety, so rows
 * disappear only through the trigger's own DELETE near its end. When APP_NAME() is not one of the
 * three service names, the trigger first raises an error and rolls back in three cases: the
 * central-only rule applies, row 1 is among the deleted rows, or an RSN_RezerwacjeStolikowNaglowki
 * row still points at a deleted row. After that it writes one log entry per deleted row, deletes
 * the rows and records the table change through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The workstation lookup takes the STA_Stanowiska row for HOST_NAME() with the latest
            // activity. If no row matches, @runCzyCentrala keeps its default of 1 and the
            // central-only rule cannot fire. A missing TAM_TabeleMetadane row likewise leaves
            // @runCzyWysylkaDwukierunkowa at 1. A null activity date becomes GETDATE(), which is
            // always earlier than eleven months ahead, so in that case only the flags decide.
            // Every rejection uses severity 16 and rolls back before any row is deleted.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Delete
ON RSE_RezerwacjeStolikowEtykiety
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSE_RezerwacjeStolikowEtykiety'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSE_RezerwacjeStolikowEtykiety'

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
    WHERE TAM_TabelaNazwa = 'RSE_RezerwacjeStolikowEtykiety' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.RSE_ID FROM DELETED d WHERE RSE_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RSN_RezerwacjeStolikowNaglowki_RSE_RezerwacjeStolikowEtykiety RSN_RezerwacjeStolikowNaglowki.RSN_RSEID -> RSE_ID
    IF EXISTS (SELECT x.RSN_RSEID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_RSEID = d.RSE_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RSE' AND KMR_TabelaID IN 
            (SELECT x.RSN_RSEID FROM RSN_RezerwacjeStolikowNaglowki x JOIN DELETED d ON x.RSN_RSEID = d.RSE_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RSN_RezerwacjeStolikowNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RSE_ID, RSE_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RSE_RezerwacjeStolikowEtykiety',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RSE_RezerwacjeStolikowEtykiety WHERE RSE_ID IN (SELECT d.RSE_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RSE_RezerwacjeStolikowEtykiety'

END
";
            // Log entries use LOG_LOTID 3, with text built from RSE_Nazwa and LOG_Klucz set to
            // RSE_ID. Service connections skip both the checks and the logging, and go straight to
            // the DELETE and spTZM_ZapiszZmiane.
            return dbStoredObject;
        }
    }
}
