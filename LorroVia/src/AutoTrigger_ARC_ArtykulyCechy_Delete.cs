/*
 * Produces the definition of an INSTEAD OF DELETE trigger on ARC_ArtykulyCechy as a DBStoredObject
 * that holds a name, the trigger type and the SQL text. The single static method fills those three
 * fields and returns the object, and the SQL is held only as a string here. Inside the text,
 * APP_NAME() splits the flow. Sessions other than S4HSerwis, S4HSerwisApp and SQLRemoting go
 * through the station lookup, the head-office block, the default-row check and the reference
 * checks against DSK_DokumentySprzedazyKalkulacja, RXA_RenXArc and ZXA_ZdiXArc, and any of these
 * can raise, roll back and return. Rows that pass, and every row from the three named
 * applications, then reach the AXA_ArtXArc cascade, the ARC delete and the spTZM_ZapiszZmiane
 * call, while per-row log entries are written only for the other applications.
 */
using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ARC_ArtykulyCechy. Rows are removed only by the
    /// DELETE near the end of the text, after the checks, the cascade to AXA_ArtXArc and the log
    /// entries.
    /// </summary>
    public class AutoTrigger_ARC_ArtykulyCechy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            // Matches the name in CREATE TRIGGER inside _Text, so the stored object and the
            // trigger it creates carry the same string; changing one alone would split them.
            dbStoredObject._Name = "AutoTrigger_ARC_ArtykulyCechy_Delete";
            // In the text, the head-office block is tested before the ARC_ID = 1 check, so a
            // blocked branch station gets the head-office message even for the default row. The
            // reference checks then run in the order DSK, RXA, ZXA, and the first table that still
            // references a deleted ARC_ID decides the error message.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Here the significant-change flag starts at 1, because any delete counts as a change.
            // A branch station can therefore be blocked by the head-office rule without comparing
            // any fields. The row with ARC_ID = 1 is never deletable from outside the service
            // applications. AXA_ArtXArc rows must go before ARC rows, because
            // FK_CD_AXA_ArtXArc_ARC_ArtykulyCechy points at ARC_ID. ARC_Nazwa is concatenated into
            // the log text, so a NULL name makes the whole entry NULL.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ARC_ArtykulyCechy_Delete
ON ARC_ArtykulyCechy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARC_ArtykulyCechy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARC_ArtykulyCechy'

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
    WHERE TAM_TabelaNazwa = 'ARC_ArtykulyCechy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.ARC_ID FROM DELETED d WHERE ARC_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_DSK_DokumentySprzedazyKalkulacja_ARC_ArtykulyCechy DSK_DokumentySprzedazyKalkulacja.DSK_ARCID -> ARC_ID
    IF EXISTS (SELECT x.DSK_ARCID FROM DSK_DokumentySprzedazyKalkulacja x JOIN DELETED d ON x.DSK_ARCID = d.ARC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ARC' AND KMR_TabelaID IN 
            (SELECT x.DSK_ARCID FROM DSK_DokumentySprzedazyKalkulacja x JOIN DELETED d ON x.DSK_ARCID = d.ARC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSK_DokumentySprzedazyKalkulacja' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXA_RenXArc_ARC_ArtykulyCechy RXA_RenXArc.RXA_ARCID -> ARC_ID
    IF EXISTS (SELECT x.RXA_ARCID FROM RXA_RenXArc x JOIN DELETED d ON x.RXA_ARCID = d.ARC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ARC' AND KMR_TabelaID IN 
            (SELECT x.RXA_ARCID FROM RXA_RenXArc x JOIN DELETED d ON x.RXA_ARCID = d.ARC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXA_RenXArc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ZXA_ZdiXArc_ARC_ArtykulyCechy ZXA_ZdiXArc.ZXA_ARCID -> ARC_ID
    IF EXISTS (SELECT x.ZXA_ARCID FROM ZXA_ZdiXArc x JOIN DELETED d ON x.ZXA_ARCID = d.ARC_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ARC' AND KMR_TabelaID IN 
            (SELECT x.ZXA_ARCID FROM ZXA_ZdiXArc x JOIN DELETED d ON x.ZXA_ARCID = d.ARC_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXA_ZdiXArc' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_AXA_ArtXArc_ARC_ArtykulyCechy AXA_ArtXArc.AXA_ARCID -> ARC_ID
IF EXISTS (SELECT x.AXA_ARCID FROM AXA_ArtXArc x JOIN DELETED d ON x.AXA_ARCID = d.ARC_ID)
    DELETE FROM AXA_ArtXArc WHERE AXA_ARCID IN (SELECT d.ARC_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ARC_ID, ARC_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ARC_ArtykulyCechy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ARC_ArtykulyCechy WHERE ARC_ID IN (SELECT d.ARC_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ARC_ArtykulyCechy'

END
";
            // The caller receives the definition only, and the trigger exists once something
            // executes _Text. ROLLBACK TRAN is used without a savepoint, so a failed check undoes
            // the whole surrounding transaction, including the statement that fired the trigger.
            return dbStoredObject;
        }
    }
}
