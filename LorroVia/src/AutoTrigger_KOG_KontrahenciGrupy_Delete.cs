/*
 * Builds the definition of a SQL Server INSTEAD OF DELETE trigger on KOG_KontrahenciGrupy as a
 * TortaDor.DBStoredObject that holds a name, the TR type and the CREATE TRIGGER text. When the
 * trigger fires and APP_NAME() is none of 'S4HSerwis', 'S4HSerwisApp' or 'SQLRemoting', it reads
 * workstation and table metadata. It then refuses the whole statement for a non-central
 * workstation, for KOG_ID 1, or when any of seven references in five tables points at a deleted
 * row, and writes one log entry per deleted row. For every connection it then removes linked rows
 * in four tables, deletes the KOG rows and calls dbo.spTZM_ZapiszZmiane with the table name.
 * Connections from those three applications skip every refusal check.
 */
namespace LorroVia
{
    /// <summary>
    /// Trigger - AutoTrigger_KOG_KontrahenciGrupy_Delete
    /// </summary>
    public class AutoTrigger_KOG_KontrahenciGrupy_Delete
    {
        /// <summary>
        /// Metoda generuje definicje trigger. Tabela KOG_KontrahenciGrupy.
        /// </summary>
        /// <returns>Definicja trigger</returns>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the trigger text, the flags start at values that let a delete through, since
            // @runCzyCentrala and @runCzyWysylkaDwukierunkowa are both 1, and a SELECT TOP 1 that
            // finds no row leaves its variables unchanged. So when no STA_Stanowiska row matches
            // HOST_NAME(), or TAM_TabeleMetadane has no row for this table, the central-only
            // refusal cannot fire, and @runOPRID and @runSTAID stay NULL for the later log calls.
            // When several workstations share one host name, the one with the latest
            // STA_DataOstatniejAktywnosci supplies the values.
            TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
            // The name repeats the one in the CREATE TRIGGER text below, so the two must stay
            // equal.
            dbTrigger._Name = "AutoTrigger_KOG_KontrahenciGrupy_Delete";
            // The central-only refusal needs all five flags at their blocking values and an
            // activity date before now plus 11 months. A date of last week passes that test, and
            // so does a NULL date, which is replaced by GETDATE(). This check reads no DELETED
            // rows, so it can refuse even a statement that matched nothing. The later checks
            // refuse the statement as a whole: deleting IDs 1 and 5 removes neither row. The
            // reference checks run in a fixed order and stop at the first hit, so the error names
            // only that table. Three of them test different PAR_Parametry columns but give the
            // same message.
            dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
			// INSTEAD OF DELETE replaces the statement. Rows leave KOG_KontrahenciGrupy only
			// through the DELETE near the end of the text. Every RETURN before it leaves the table
			// untouched, and its ROLLBACK TRAN also ends the caller's transaction.
			dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_KOG_KontrahenciGrupy_Delete
ON KOG_KontrahenciGrupy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOG_KontrahenciGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOG_KontrahenciGrupy'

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
    WHERE TAM_TabelaNazwa = 'KOG_KontrahenciGrupy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KOG_ID FROM DELETED d WHERE KOG_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KOA_KontrahenciOperacjeAutomatyczne_KOG_KontrahenciGrupy KOA_KontrahenciOperacjeAutomatyczne.KOA_KOGID -> KOG_ID
    IF EXISTS (SELECT x.KOA_KOGID FROM KOA_KontrahenciOperacjeAutomatyczne x JOIN DELETED d ON x.KOA_KOGID = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.KOA_KOGID FROM KOA_KontrahenciOperacjeAutomatyczne x JOIN DELETED d ON x.KOA_KOGID = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KOA_KontrahenciOperacjeAutomatyczne' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KON_Kontrahenci_KOG_KontrahenciGrupy KON_Kontrahenci.KON_KOGID -> KOG_ID
    IF EXISTS (SELECT x.KON_KOGID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_KOGID = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.KON_KOGID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_KOGID = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KON_Kontrahenci' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_KXF_KogXFrb_KOG_KontrahenciGrupy KXF_KogXFrb.KXF_KOGID -> KOG_ID
    IF EXISTS (SELECT x.KXF_KOGID FROM KXF_KogXFrb x JOIN DELETED d ON x.KXF_KOGID = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.KXF_KOGID FROM KXF_KogXFrb x JOIN DELETED d ON x.KXF_KOGID = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KXF_KogXFrb' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KOG_KontrahenciGrupy PAR_Parametry.PAR_KOGIDGrupaKontrahentowISAK -> KOG_ID
    IF EXISTS (SELECT x.PAR_KOGIDGrupaKontrahentowISAK FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDGrupaKontrahentowISAK = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_KOGIDGrupaKontrahentowISAK FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDGrupaKontrahentowISAK = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KOG_KontrahenciGrupy1 PAR_Parametry.PAR_KOGIDOtwarciaRachunku -> KOG_ID
    IF EXISTS (SELECT x.PAR_KOGIDOtwarciaRachunku FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDOtwarciaRachunku = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_KOGIDOtwarciaRachunku FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDOtwarciaRachunku = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PAR_Parametry_KOG_KontrahenciGrupy2 PAR_Parametry.PAR_KOGIDZywieniaIndywidualnego -> KOG_ID
    IF EXISTS (SELECT x.PAR_KOGIDZywieniaIndywidualnego FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDZywieniaIndywidualnego = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.PAR_KOGIDZywieniaIndywidualnego FROM PAR_Parametry x JOIN DELETED d ON x.PAR_KOGIDZywieniaIndywidualnego = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PAR_Parametry' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRA_ProwizjeAgentow_KOG_KontrahenciGrupy PRA_ProwizjeAgentow.PRA_KOGID -> KOG_ID
    IF EXISTS (SELECT x.PRA_KOGID FROM PRA_ProwizjeAgentow x JOIN DELETED d ON x.PRA_KOGID = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.PRA_KOGID FROM PRA_ProwizjeAgentow x JOIN DELETED d ON x.PRA_KOGID = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRA_ProwizjeAgentow' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PRN_PromocjeNaglowki_KOG_KontrahenciGrupy PRN_PromocjeNaglowki.PRN_KOGID -> KOG_ID
    IF EXISTS (SELECT x.PRN_KOGID FROM PRN_PromocjeNaglowki x JOIN DELETED d ON x.PRN_KOGID = d.KOG_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KOG' AND KMR_TabelaID IN 
            (SELECT x.PRN_KOGID FROM PRN_PromocjeNaglowki x JOIN DELETED d ON x.PRN_KOGID = d.KOG_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PRN_PromocjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_KGO_KontrahenciGrupyXOperatorzyGrupy_KOG_KontrahenciGrupy KGO_KontrahenciGrupyXOperatorzyGrupy.KGO_KOGID -> KOG_ID
IF EXISTS (SELECT x.KGO_KOGID FROM KGO_KontrahenciGrupyXOperatorzyGrupy x JOIN DELETED d ON x.KGO_KOGID = d.KOG_ID)
    DELETE FROM KGO_KontrahenciGrupyXOperatorzyGrupy WHERE KGO_KOGID IN (SELECT d.KOG_ID FROM DELETED d)

-- FK_CD_LXK_LokXKog_KOG_KontrahenciGrupy LXK_LokXKog.LXK_KOGID -> KOG_ID
IF EXISTS (SELECT x.LXK_KOGID FROM LXK_LokXKog x JOIN DELETED d ON x.LXK_KOGID = d.KOG_ID)
    DELETE FROM LXK_LokXKog WHERE LXK_KOGID IN (SELECT d.KOG_ID FROM DELETED d)

-- FK_CD_PXK_PrnXKog_KOG_KontrahenciGrupy PXK_PrnXKog.PXK_KOGID -> KOG_ID
IF EXISTS (SELECT x.PXK_KOGID FROM PXK_PrnXKog x JOIN DELETED d ON x.PXK_KOGID = d.KOG_ID)
    DELETE FROM PXK_PrnXKog WHERE PXK_KOGID IN (SELECT d.KOG_ID FROM DELETED d)

-- FK_CD_SCK_SchematyDekretacjiKontaKsiegowe_KOG_KontrahenciGrupy SCK_SchematyDekretacjiKontaKsiegowe.SCK_KOGID -> KOG_ID
IF EXISTS (SELECT x.SCK_KOGID FROM SCK_SchematyDekretacjiKontaKsiegowe x JOIN DELETED d ON x.SCK_KOGID = d.KOG_ID)
    DELETE FROM SCK_SchematyDekretacjiKontaKsiegowe WHERE SCK_KOGID IN (SELECT d.KOG_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KOG_ID, KOG_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'KOG_KontrahenciGrupy',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM KOG_KontrahenciGrupy WHERE KOG_ID IN (SELECT d.KOG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KOG_KontrahenciGrupy'

END
";
            // Only returns the object; nothing in this method runs the SQL. Near the end of the
            // trigger text, the four linking tables are cleared before the KOG rows are deleted.
            // Logging also comes before that DELETE, using a LOCAL FAST_FORWARD cursor over KOG_ID
            // and KOG_Nazwa that makes one dbo.spLOG_ZapiszAuto call per row with LOG_LOTID 3 and
            // LOG_LOPID 1. If IDs 5 and 7 are deleted and only 7 is used in KON_Kontrahenci, both
            // stay. A statement that deletes nothing passes every check on DELETED, logs nothing,
            // and still reaches dbo.spTZM_ZapiszZmiane.
            return dbTrigger;
        }
    }
}
