/*
 * Builds the descriptor for an INSTEAD OF INSERT trigger script on SSP_StanowiskaSprzedazy. Unless
 * the session's APP_NAME() is one of three listed names, the script first runs a chain of checks
 * on the inserted rows: an ID clash with stored rows, required fields, uniqueness of number,
 * abbreviation and name, references to other tables, and a rule that only central stations may add
 * rows. Any failed check raises an error, rolls back and returns. The script then numbers the
 * inserted rows in a temp table and walks them with a cursor, assigning IDs, inserting, and
 * logging each row. After the loop it calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds the definition of the INSTEAD OF INSERT trigger on SSP_StanowiskaSprzedazy, which
    /// validates new sales stations and then performs the insert itself.
    /// </summary>
    public class AutoTrigger_SSP_StanowiskaSprzedazy_Insert
    {
        /// <summary>
        /// Returns a new descriptor on each call. Its name, type and script text are set here and
        /// nowhere else.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the script, the uniqueness checks join INSERTED only to rows already stored in
            // the table. Two new rows in one batch that share SSP_Nr, SSP_Skrot or SSP_Nazwa
            // therefore pass these checks. A NULL SSP_ID never matches in the ID check. The
            // reference checks skip NULL keys. SSP_SSGID and SSP_CENID are the only keys rejected
            // when NULL, and they are checked just before the reference checks. SSP_SSPIDZwiazane
            // is matched only against stored rows, so it cannot point to another row of the same
            // batch. For the three excluded application names, all checks are skipped, but rows
            // are still inserted.
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // Must match the name in the CREATE TRIGGER statement of the script below.
            storedObject._Name = @"AutoTrigger_SSP_StanowiskaSprzedazy_Insert";
            // In the central-station rule, the variables start at central=1, two-way=1,
            // non-deletable=0 and send=1. A SELECT TOP 1 that finds no row leaves them unchanged.
            // So when HOST_NAME() matches no STA_Stanowiska row, central stays 1, and the activity
            // date stays NULL, so the comparison is not true and the rule does not fire. Example:
            // a station with VSSP_CzyCentrala=0, metadata two-way=0, non-deletable=0 and send=1,
            // and last activity yesterday. Yesterday is earlier than now plus 11 months, so the
            // insert is rejected.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger runs INSTEAD OF INSERT, no row reaches the table except through
            // the cursor loop at the end of this script. Any check that returns early leaves the
            // batch unwritten.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SSP_StanowiskaSprzedazy_Insert
ON SSP_StanowiskaSprzedazy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSP_StanowiskaSprzedazy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSP_StanowiskaSprzedazy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_ID = x.SSP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Nr = x.SSP_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID from inserted i where len(i.SSP_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Skrot = x.SSP_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE LEN(i.SSP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Nazwa = x.SSP_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa stanowisk sprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Cennik.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_SSGID FROM INSERTED i 
        WHERE SSP_SSGID IS NOT NULL AND SSP_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_CENID FROM INSERTED i 
        WHERE SSP_CENID IS NOT NULL AND SSP_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDZakupu FROM INSERTED i 
        WHERE SSP_FVRIDZakupu IS NOT NULL AND SSP_FVRIDZakupu NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDSprzedazy FROM INSERTED i 
        WHERE SSP_FVRIDSprzedazy IS NOT NULL AND SSP_FVRIDSprzedazy NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_EKRIDStartowy FROM INSERTED i 
        WHERE SSP_EKRIDStartowy IS NOT NULL AND SSP_EKRIDStartowy NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_SSPIDZwiazane FROM INSERTED i 
        WHERE SSP_SSPIDZwiazane IS NOT NULL AND SSP_SSPIDZwiazane NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_SSTID FROM INSERTED i 
        WHERE SSP_SSTID IS NOT NULL AND SSP_SSTID NOT IN (SELECT SST_ID FROM SST_StanowiskaSprzedazyTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SST_StanowiskaSprzedazyTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDRR FROM INSERTED i 
        WHERE SSP_FVRIDRR IS NOT NULL AND SSP_FVRIDRR NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDProForma FROM INSERTED i 
        WHERE SSP_FVRIDProForma IS NOT NULL AND SSP_FVRIDProForma NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_LOKIDZamowien FROM INSERTED i 
        WHERE SSP_LOKIDZamowien IS NOT NULL AND SSP_LOKIDZamowien NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDFizycznych FROM INSERTED i 
        WHERE SSP_FVRIDFizycznych IS NOT NULL AND SSP_FVRIDFizycznych NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDWewnetrzna FROM INSERTED i 
        WHERE SSP_FVRIDWewnetrzna IS NOT NULL AND SSP_FVRIDWewnetrzna NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDMarza FROM INSERTED i 
        WHERE SSP_FVRIDMarza IS NOT NULL AND SSP_FVRIDMarza NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_PANID FROM INSERTED i 
        WHERE SSP_PANID IS NOT NULL AND SSP_PANID NOT IN (SELECT PAN_ID FROM PAN_Panstwa))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PAN_Panstwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_MENID FROM INSERTED i 
        WHERE SSP_MENID IS NOT NULL AND SSP_MENID NOT IN (SELECT MEN_ID FROM MEN_Menu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MEN_Menu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDZaliczkiFirmy FROM INSERTED i 
        WHERE SSP_FVRIDZaliczkiFirmy IS NOT NULL AND SSP_FVRIDZaliczkiFirmy NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_FVRIDZaliczkiOsoby FROM INSERTED i 
        WHERE SSP_FVRIDZaliczkiOsoby IS NOT NULL AND SSP_FVRIDZaliczkiOsoby NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SSP_SSSID FROM INSERTED i 
        WHERE SSP_SSSID IS NOT NULL AND SSP_SSSID NOT IN (SELECT SSS_ID FROM SSS_StanowiskaSprzedazyStruktura))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSS_StanowiskaSprzedazyStruktura.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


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
    WHERE TAM_TabelaNazwa = 'SSP_StanowiskaSprzedazy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SSP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SSP_ID FROM #SSP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SSP_StanowiskaSprzedazy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SSP_StanowiskaSprzedazy with (ROWLOCK) (
       SSP_ID, 
       SSP_Nr, 
       SSP_Skrot, 
       SSP_Nazwa, 
       SSP_SSGID, 
       SSP_CENID, 
       SSP_FVRIDZakupu, 
       SSP_FVRIDSprzedazy, 
       SSP_EKRIDStartowy, 
       SSP_SSPIDZwiazane, 
       SSP_CzyZablokowane, 
       SSP_Opis, 
       SSP_SSTID, 
       SSP_OpisTypu, 
       SSP_OpisPolaczenia, 
       SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, 
       SSP_FVRIDRR, 
       SSP_FVRIDProForma, 
       SSP_LOKIDZamowien, 
       SSP_FVRIDFizycznych, 
       SSP_FVRIDWewnetrzna, 
       SSP_FVRIDMarza, 
       SSP_CzyProgramowacGrupyTowarowe, 
       SSP_PANID, 
       SSP_NumerWymuszanejDrukarkiFiskalnej, 
       SSP_MENID, 
       SSP_CzyWymusicKomunikacje, 
       SSP_CzyDomyslneDlaOperacjiZInnychLokali, 
       SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, 
       SSP_FVRIDZaliczkiFirmy, 
       SSP_FVRIDZaliczkiOsoby, 
       SSP_SSSID ) 
    SELECT
       @ustalony_id, 
       SSP_Nr, 
       SSP_Skrot, 
       SSP_Nazwa, 
       SSP_SSGID, 
       SSP_CENID, 
       SSP_FVRIDZakupu, 
       SSP_FVRIDSprzedazy, 
       SSP_EKRIDStartowy, 
       SSP_SSPIDZwiazane, 
       SSP_CzyZablokowane, 
       SSP_Opis, 
       SSP_SSTID, 
       SSP_OpisTypu, 
       SSP_OpisPolaczenia, 
       SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, 
       SSP_FVRIDRR, 
       SSP_FVRIDProForma, 
       SSP_LOKIDZamowien, 
       SSP_FVRIDFizycznych, 
       SSP_FVRIDWewnetrzna, 
       SSP_FVRIDMarza, 
       SSP_CzyProgramowacGrupyTowarowe, 
       SSP_PANID, 
       SSP_NumerWymuszanejDrukarkiFiskalnej, 
       SSP_MENID, 
       SSP_CzyWymusicKomunikacje, 
       SSP_CzyDomyslneDlaOperacjiZInnychLokali, 
       SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, 
       SSP_FVRIDZaliczkiFirmy, 
       SSP_FVRIDZaliczkiOsoby, 
       SSP_SSSID 
    FROM #SSP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = SSP_Nazwa
        FROM #SSP_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'SSP_StanowiskaSprzedazy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SSP_StanowiskaSprzedazy'

END
";
            // ROW_NUMBER with ORDER BY (SELECT NULL) gives each row in #SSP_Dodane a distinct
            // number in no set order. This lets the cursor insert exactly one row per pass even
            // when SSP_ID values are NULL or repeated. An ID that is NULL, zero or negative is
            // replaced through spPodajIDDlaTabeli; a positive one is kept. For example, rows with
            // SSP_ID 0 and 57 get a generated ID and 57. The log entry, written outside the
            // excluded applications, uses the final ID as its key. spTZM_ZapiszZmiane runs once
            // per statement, including when INSERTED is empty.
            return storedObject;
        }
    }
}
