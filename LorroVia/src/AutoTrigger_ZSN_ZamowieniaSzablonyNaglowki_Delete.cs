/*
 * Supplies an INSTEAD OF DELETE trigger on ZSN_ZamowieniaSzablonyNaglowki that decides whether a
 * delete may go ahead, logs it and then performs it. For sessions whose APP_NAME() is none of the
 * three listed service names, it reads the current workstation and the table's TAM_TabeleMetadane
 * flags and refuses the delete when the workstation is non-central and those flags match the
 * blocking combination. It also refuses when ZSL or ZXL rows still reference a deleted ZSN_ID.
 * Service sessions skip both the checks and the logging. Each refusal raises severity 16, rolls
 * back and returns, so the final delete and spTZM_ZapiszZmiane run only when no check fired.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete
    /// </summary>
    public class AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete
    {
        /// <summary>
        /// Tworzy obiekt DBStoredObject dla obiektu AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete 
        /// </summary>
        /// <returns>Zwraca obiekt DBStoredObject zawierajacy definicje obiektu AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            // The name matches the one in the CREATE TRIGGER text, so keep the two in step when
            // renaming.
            dbStoredObject._Name = @"AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, no row is removed unless the explicit DELETE near
            // the end of the text runs. The workstation lookup takes the STA_Stanowiska row for
            // HOST_NAME() with the latest activity. If no such row exists, the preset
            // @runCzyCentrala of 1 skips the central-only block, and a missing TAM row likewise
            // leaves @runCzyWysylkaDwukierunkowa at 1. A null last-activity date becomes
            // GETDATE(), which passes the date test. Example: VSSP_CzyCentrala 0 with TAM flags 0,
            // 0, 1 raises the error and rolls back.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZSN_ZamowieniaSzablonyNaglowki_Delete
ON ZSN_ZamowieniaSzablonyNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZSN_ZamowieniaSzablonyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZSN_ZamowieniaSzablonyNaglowki'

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
    WHERE TAM_TabelaNazwa = 'ZSN_ZamowieniaSzablonyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ZSL_ZamowieniaSzablonyLinijki_ZSL_ZamowieniaSzablonyLinijki ZSL_ZamowieniaSzablonyLinijki.ZSL_ZSNID -> ZSN_ID
    IF EXISTS (SELECT x.ZSL_ZSNID FROM ZSL_ZamowieniaSzablonyLinijki x JOIN DELETED d ON x.ZSL_ZSNID = d.ZSN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZSN' AND KMR_TabelaID IN 
            (SELECT x.ZSL_ZSNID FROM ZSL_ZamowieniaSzablonyLinijki x JOIN DELETED d ON x.ZSL_ZSNID = d.ZSN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZSL_ZamowieniaSzablonyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXL_ZsnXKonXLok_ZSN_ZamowieniaSzablonyNaglowki ZXL_ZsnXKonXLok.ZXL_ZSNID -> ZSN_ID
    IF EXISTS (SELECT x.ZXL_ZSNID FROM ZXL_ZsnXKonXLok x JOIN DELETED d ON x.ZXL_ZSNID = d.ZSN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZSN' AND KMR_TabelaID IN 
            (SELECT x.ZXL_ZSNID FROM ZXL_ZsnXKonXLok x JOIN DELETED d ON x.ZXL_ZSNID = d.ZSN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXL_ZsnXKonXLok' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZSN_ID, ZSN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZSN_ZamowieniaSzablonyNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZSN_ZamowieniaSzablonyNaglowki WHERE ZSN_ID IN (SELECT d.ZSN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZSN_ZamowieniaSzablonyNaglowki'

END
";
            // In the returned text, non-service sessions log each deleted row before the delete,
            // one cursor fetch per row, through spLOG_ZapiszAuto with its ZSN_ID and ZSN_Nazwa.
            // Each child-reference check deletes KMR rows tagged 'ZSN' for the referenced IDs
            // before it raises.
            return dbStoredObject;
        }

    }
}
