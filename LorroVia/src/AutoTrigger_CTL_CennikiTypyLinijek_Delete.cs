/*
 * Builds a DBStoredObject holding the name, type and full SQL text of an INSTEAD OF DELETE trigger
 * for CTL_CennikiTypyLinijek. For sessions whose APP_NAME is not one of the three exempt service
 * names, the trigger blocks deletes at non-central workstations when the table metadata calls for
 * it. It also blocks any delete whose rows are still referenced by sales document lines, quantity
 * promotions or promotion lines. It then removes dependent CEL_CennikiLinijki and KXA_KatXArt
 * rows, logs each deleted row, performs the actual delete and records a change for the table.
 */
using System.Windows.Forms;
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory, so callers use it without creating an instance.
    /// </summary>
    public class AutoTrigger_CTL_CennikiTypyLinijek_Delete
    {
        /// <summary>
        /// Each call fills a new DBStoredObject field by field and returns it; nothing is cached
        /// between calls.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            // Matches the trigger name in the script's CREATE TRIGGER statement, so changing one
            // without the other makes them differ.
            dBStoredObject._Name = "AutoTrigger_CTL_CennikiTypyLinijek_Delete";
            // Sets the stored type to the TR member of DBStoredObjectTypes, the same value the
            // factory for the DLT_DokumentySprzedazyLinijkiTypyPozycji delete trigger uses.
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The central-only guard starts from defaults that let the delete pass. If no
            // STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala stays 1 and the guard is
            // skipped, while @runOPRID and @runSTAID stay NULL for the later log calls. If
            // TAM_TabeleMetadane has no row for the table, @runCzyWysylkaDwukierunkowa stays 1 and
            // the guard is likewise skipped. Example: a non-central station with metadata flags 0,
            // 0 and 1 and activity earlier than eleven months from now gets the error and a
            // rollback. When several stations share a host name, the one with the latest activity
            // is used.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_CTL_CennikiTypyLinijek_Delete
ON CTL_CennikiTypyLinijek
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CTL_CennikiTypyLinijek'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CTL_CennikiTypyLinijek'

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
    WHERE TAM_TabelaNazwa = 'CTL_CennikiTypyLinijek' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_DSL_DokumentySprzedazyLinijki_CTL_CennikiTypyLinijek DSL_DokumentySprzedazyLinijki.DSL_CTLID -> CTL_ID
    IF EXISTS (SELECT x.DSL_CTLID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_CTLID = d.CTL_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID IN 
            (SELECT x.DSL_CTLID FROM DSL_DokumentySprzedazyLinijki x JOIN DELETED d ON x.DSL_CTLID = d.CTL_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą DSL_DokumentySprzedazyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRI_PromocjeIlosciowe_CTL_CennikiTypyLinijek PRI_PromocjeIlosciowe.PRI_CTLID -> CTL_ID
    IF EXISTS (SELECT x.PRI_CTLID FROM PRI_PromocjeIlosciowe x JOIN DELETED d ON x.PRI_CTLID = d.CTL_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID IN 
            (SELECT x.PRI_CTLID FROM PRI_PromocjeIlosciowe x JOIN DELETED d ON x.PRI_CTLID = d.CTL_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRI_PromocjeIlosciowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRI_PromocjeIlosciowe_CTL_CennikiTypyLinijek_Nagrody PRI_PromocjeIlosciowe.PRI_CTLIDNagrody -> CTL_ID
    IF EXISTS (SELECT x.PRI_CTLIDNagrody FROM PRI_PromocjeIlosciowe x JOIN DELETED d ON x.PRI_CTLIDNagrody = d.CTL_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID IN 
            (SELECT x.PRI_CTLIDNagrody FROM PRI_PromocjeIlosciowe x JOIN DELETED d ON x.PRI_CTLIDNagrody = d.CTL_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRI_PromocjeIlosciowe' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRL_PromocjeLinijki_CTL_CennikiTypyLinijek PRL_PromocjeLinijki.PRL_CTLID -> CTL_ID
    IF EXISTS (SELECT x.PRL_CTLID FROM PRL_PromocjeLinijki x JOIN DELETED d ON x.PRL_CTLID = d.CTL_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CTL' AND KMR_TabelaID IN 
            (SELECT x.PRL_CTLID FROM PRL_PromocjeLinijki x JOIN DELETED d ON x.PRL_CTLID = d.CTL_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRL_PromocjeLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_CEL_CennikiLinijki_CTL_CennikiTypyLinijek CEL_CennikiLinijki.CEL_CTLID -> CTL_ID
IF EXISTS (SELECT x.CEL_CTLID FROM CEL_CennikiLinijki x JOIN DELETED d ON x.CEL_CTLID = d.CTL_ID)
    DELETE FROM CEL_CennikiLinijki WHERE CEL_CTLID IN (SELECT d.CTL_ID FROM DELETED d)

-- FK_CD_KXA_KatXArt_CTL_CennikiTypyLinijek KXA_KatXArt.KXA_CTLID -> CTL_ID
IF EXISTS (SELECT x.KXA_CTLID FROM KXA_KatXArt x JOIN DELETED d ON x.KXA_CTLID = d.CTL_ID)
    DELETE FROM KXA_KatXArt WHERE KXA_CTLID IN (SELECT d.CTL_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT CTL_ID, CTL_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'CTL_CennikiTypyLinijek',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM CTL_CennikiTypyLinijek WHERE CTL_ID IN (SELECT d.CTL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'CTL_CennikiTypyLinijek'

END
";
            // Order inside the script matters: the reference checks run before any CTL, CEL or KXA
            // row is deleted, and CEL_CennikiLinijki and KXA_KatXArt rows go before their parent
            // rows. Because this is an INSTEAD OF trigger, the explicit DELETE is the only
            // statement that removes CTL_CennikiTypyLinijek rows. The cascade and final delete
            // also run for the three exempt applications, which skip only the guards and the
            // per-row logging.
            return dBStoredObject;
        }
    }
}
