/*
 * Produces the definition object for an INSTEAD OF DELETE trigger on FVR_FakturyVATRejestry, whose
 * SQL runs a fixed sequence once per delete statement. For sessions outside the three service
 * application names, it reads the workstation and table-metadata settings and applies the
 * head-office rule. It then rejects ID 1 and rejects any row still referenced from FVN, SCN or
 * eight SSP columns. Every session that gets past these checks then removes the
 * DNR_DokumentyNumery rows that point at the deleted IDs, and only non-service sessions write one
 * log entry per row. The real delete and the spTZM_ZapiszZmiane call come last, so they run only
 * when no check has returned.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for FVR_FakturyVATRejestry. Because it replaces the
    /// delete, rows are removed only by the explicit DELETE near the end of the SQL text; any check
    /// that ends in RETURN leaves the table untouched and rolls back the caller's transaction.
    /// </summary>
    public class AutoTrigger_FVR_FakturyVATRejestry_Delete
    {
        /// <summary>
        /// Returns a new object on each call; the SQL text is fixed and takes no parameters.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object's three fields are set in turn, and nothing else touches the object
            // before it is returned. The head-office check starts from defaults that let the
            // delete through: @runCzyCentrala is 1 and @runCzyWysylkaDwukierunkowa is 1. If no
            // STA_Stanowiska row matches HOST_NAME(), the first SELECT TOP 1 assigns nothing, so
            // @runCzyCentrala stays 1, @runDataAktywnosci stays NULL and the IF is false. A
            // missing TAM_TabeleMetadane row likewise leaves two-way sending at 1, which also
            // skips the error.
            DBStoredObject dbStoredObject = new DBStoredObject();
            // This name must match the CREATE TRIGGER name inside _Text.
            dbStoredObject._Name = @"AutoTrigger_FVR_FakturyVATRejestry_Delete";
            // The head-office check fires only when all six conditions hold. Example: a
            // workstation whose sales point has VSSP_CzyCentrala = 0 and that was last active
            // today, with a metadata row of two-way 0, non-deletable 0 and send-data 1. Today is
            // earlier than now plus 11 months, so the trigger raises the message, rolls back and
            // returns before any row is touched. If several workstations share the host name, the
            // descending ORDER BY picks the most recently active one, and a NULL activity date
            // becomes GETDATE().
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // After the head-office rule, the checks run in a fixed order and the first match ends
            // the trigger. ID 1 is refused as the default object. Then each foreign-key block
            // tests whether any deleted ID is still referenced. On a match, the block deletes the
            // 'FVR' KMR_KomunikacjaRekordy rows for those referenced IDs, raises a message naming
            // the referencing table, rolls back and returns. Example: deleting IDs 2 and 5 when
            // one SCN row has SCN_FVRID = 5 passes the FVN block and stops at the SCN block.
            // Service sessions skip all of these checks, the head-office rule and the logging.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_FVR_FakturyVATRejestry_Delete
ON FVR_FakturyVATRejestry
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FVR_FakturyVATRejestry'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FVR_FakturyVATRejestry'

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
    WHERE TAM_TabelaNazwa = 'FVR_FakturyVATRejestry' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.FVR_ID FROM DELETED d WHERE FVR_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_FVN_FakturyVATNaglowki_FVR_FakturyVATRejestry FVN_FakturyVATNaglowki.FVN_FVRID -> FVR_ID
    IF EXISTS (SELECT x.FVN_FVRID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_FVRID = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.FVN_FVRID FROM FVN_FakturyVATNaglowki x JOIN DELETED d ON x.FVN_FVRID = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą FVN_FakturyVATNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SCN_SchematyDekretacjiNaglowki_FVR_FakturyVATRejestry SCN_SchematyDekretacjiNaglowki.SCN_FVRID -> FVR_ID
    IF EXISTS (SELECT x.SCN_FVRID FROM SCN_SchematyDekretacjiNaglowki x JOIN DELETED d ON x.SCN_FVRID = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SCN_FVRID FROM SCN_SchematyDekretacjiNaglowki x JOIN DELETED d ON x.SCN_FVRID = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SCN_SchematyDekretacjiNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry SSP_StanowiskaSprzedazy.SSP_FVRIDZakupu -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDZakupu FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZakupu = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDZakupu FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZakupu = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry1 SSP_StanowiskaSprzedazy.SSP_FVRIDSprzedazy -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDSprzedazy FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDSprzedazy = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDSprzedazy FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDSprzedazy = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry2 SSP_StanowiskaSprzedazy.SSP_FVRIDProForma -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDProForma FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDProForma = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDProForma FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDProForma = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry3 SSP_StanowiskaSprzedazy.SSP_FVRIDRR -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDRR FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDRR = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDRR FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDRR = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry4 SSP_StanowiskaSprzedazy.SSP_FVRIDFizycznych -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDFizycznych FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDFizycznych = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDFizycznych FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDFizycznych = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry5 SSP_StanowiskaSprzedazy.SSP_FVRIDWewnetrzna -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDWewnetrzna FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDWewnetrzna = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDWewnetrzna FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDWewnetrzna = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry6 SSP_StanowiskaSprzedazy.SSP_FVRIDMarza -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDMarza FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDMarza = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDMarza FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDMarza = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry7 SSP_StanowiskaSprzedazy.SSP_FVRIDZaliczkiFirmy -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDZaliczkiFirmy FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZaliczkiFirmy = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDZaliczkiFirmy FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZaliczkiFirmy = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry8 SSP_StanowiskaSprzedazy.SSP_FVRIDZaliczkiOsoby -> FVR_ID
    IF EXISTS (SELECT x.SSP_FVRIDZaliczkiOsoby FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZaliczkiOsoby = d.FVR_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'FVR' AND KMR_TabelaID IN 
            (SELECT x.SSP_FVRIDZaliczkiOsoby FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_FVRIDZaliczkiOsoby = d.FVR_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_DNR_DokumentyNumery_FVR_FakturyVATRejestry DNR_DokumentyNumery.DNR_FVRID -> FVR_ID
IF EXISTS (SELECT x.DNR_FVRID FROM DNR_DokumentyNumery x JOIN DELETED d ON x.DNR_FVRID = d.FVR_ID)
    DELETE FROM DNR_DokumentyNumery WHERE DNR_FVRID IN (SELECT d.FVR_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT FVR_ID, FVR_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'FVR_FakturyVATRejestry',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM FVR_FakturyVATRejestry WHERE FVR_ID IN (SELECT d.FVR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'FVR_FakturyVATRejestry'

END
";

            // After the END of the non-service block, the DNR_DokumentyNumery rows that point at
            // any deleted ID are removed ahead of the final FVR delete, so those references are
            // gone by the time the FVR rows go. The logging cursor reads FVR_ID and FVR_Nazwa from
            // DELETED and calls spLOG_ZapiszAuto once per row. It passes the operator and
            // workstation IDs found earlier, which stay NULL when no workstation row matched.
            // spTZM_ZapiszZmiane gets only the table name and runs once per statement, even when
            // DELETED is empty.
            return dbStoredObject;
        }
    }
}
