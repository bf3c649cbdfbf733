/*
 * Builds the definition of an INSTEAD OF INSERT trigger on GRK_GrafikKolory as a DBStoredObject
 * holding a name, the type TR and the CREATE TRIGGER text. The trigger first runs validation
 * checks, then reads station and table metadata to decide whether this computer may add rows. It
 * then copies INSERTED into a numbered temporary table and walks it with a cursor, giving each row
 * an ID and inserting it. Finally it calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
    {
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for GRK_GrafikKolory. Checks run only when APP_NAME()
    /// is not S4HSerwis, S4HSerwisApp or SQLRemoting, so those connections skip the ID, name and
    /// head-office checks but still get IDs assigned and the change recorded.
    /// </summary>
    public class AutoTrigger_GRK_GrafikKolory_Insert
        {
        /// <summary>
        /// Returns only the definition. The SQL text runs when the caller executes it against the
        /// database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
            {
            // The checks in the text run in a fixed order: duplicate ID against existing rows,
            // NULL name, empty name, duplicate name against existing rows, then the head-office
            // rule. The first one that fails stops the trigger. A NULL incoming ID never equals a
            // stored ID, so it passes the duplicate-ID check. LEN ignores trailing spaces, so a
            // name of only spaces has length 0 and is rejected as empty. The duplicate-name check
            // compares only with rows already in the table. For the head-office rule, SELECT TOP 1
            // with no matching row leaves the variables at their preset values.
            DBStoredObject result = new DBStoredObject();
            // This is the same string as the trigger name in the CREATE TRIGGER statement in
            // _Text.
            result._Name = @"AutoTrigger_GRK_GrafikKolory_Insert";
            // Example for the head-office rule: if no STA_Stanowiska row matches HOST_NAME(),
            // @runCzyCentrala stays 1 and the insert is allowed. If no TAM_TabeleMetadane row
            // exists for this table, @runCzyWysylkaDwukierunkowa stays 1 and the insert is also
            // allowed. ROW_NUMBER uses ORDER BY (SELECT NULL), so the order in which rows get IDs
            // from spPodajIDDlaTabeli is not defined. spTZM_ZapiszZmiane runs once per statement
            // after the loop, also for the exempt applications. It also runs when INSERTED is
            // empty, because the first FETCH simply breaks out of the loop.
            result._Typ = DBStoredObjectTypes.TR;
            // Rows are inserted one at a time through a cursor. An ID of NULL or zero or less is
            // replaced by one from spPodajIDDlaTabeli, and a positive ID is kept. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID.
            result._Text = 
@"
CREATE TRIGGER AutoTrigger_GRK_GrafikKolory_Insert
ON GRK_GrafikKolory
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'GRK_GrafikKolory'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'GRK_GrafikKolory'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
		IF EXISTS (SELECT i.GRK_ID FROM INSERTED i, GRK_GrafikKolory x WHERE i.GRK_ID = x.GRK_ID)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE i.GRK_Nazwa IS NULL)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa schematu.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.GRK_ID FROM INSERTED i WHERE LEN(i.GRK_Nazwa) < 1)
			BEGIN
				SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
				RAISERROR(@Komunikat, 16, 1)
				ROLLBACK TRAN
				RETURN
			END

		IF EXISTS (SELECT i.GRK_ID FROM INSERTED i, GRK_GrafikKolory x WHERE i.GRK_Nazwa = x.GRK_Nazwa)
			BEGIN
				SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
		WHERE TAM_TabelaNazwa = 'GRK_GrafikKolory' 

		if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
		BEGIN 
			SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			RETURN
		END 

	END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #GRK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, GRK_ID FROM #GRK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
	FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
	IF @@FETCH_STATUS <> 0
		BREAK

	SET @ustalony_id = NULL
	IF ISNULL(@id,0) <= 0
	BEGIN
		EXEC spPodajIDDlaTabeli 'GRK_GrafikKolory', @ustalony_id OUTPUT 
	END
	ELSE
	BEGIN
		SET @ustalony_id = @id
	END

	INSERT INTO GRK_GrafikKolory with (ROWLOCK) (
	   GRK_ID, 
	   GRK_Nazwa, 
	   GRK_CzyDomyslny, 
	   GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo, 
	   GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst, 
	   GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo, 
	   GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst, 
	   GRK_KolorRezerwacjiPojedynczejZablokowanejTlo, 
	   GRK_KolorRezerwacjiPojedynczejZablokowanejTekst, 
	   GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo, 
	   GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst, 
	   GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo, 
	   GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst, 
	   GRK_KolorRezerwacjiGrupowejZablokowanejTlo, 
	   GRK_KolorRezerwacjiGrupowejZablokowanejTekst, 
	   GRK_KolorMeldukuNierozliczonegoTlo, 
	   GRK_KolorMeldukuNierozliczonegoTekst, 
	   GRK_KolorMeldunkuRozliczonegoTlo, 
	   GRK_KolorMeldunkuRozliczonegoTekst, 
	   GRK_KolorSiatkiDostepnychZasobowTlo, 
	   GRK_KolorSiatkiDostepnychZasobowTekst, 
	   GRK_KolorDniWeekendowych, 
	   GRK_KolorPionowegoSeparatoraInterwalow, 
	   GRK_KolorKursora, 
	   GRK_KolorEdytowanegoZasobuTlo, 
	   GRK_KolorEdytowanegoZasobuTekst, 
	   GRK_KolorZanaczeniaNaDiagramiePierwszy, 
	   GRK_KolorZaznaczeniaNaDiagramieDrugi, 
	   GRK_KolorRezerwacjiArchiwalnejTlo, 
	   GRK_KolorRezerwacjiArchiwalnejTekst, 
	   GRK_KolorAwarii, 
	   GRK_KolorRezerwacjiOnlineTlo, 
	   GRK_KolorRezerwacjiOnlineTekst, 
	   GRK_KolorTlaGrafika, 
	   GRK_KolorTlaRezerwacjiNiezaplaconej ) 
	SELECT
	   @ustalony_id, 
	   GRK_Nazwa, 
	   GRK_CzyDomyslny, 
	   GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTlo, 
	   GRK_KolorRezerwacjiPojedynczejNiepotwierdzonejTekst, 
	   GRK_KolorRezerwacjiPojedynczejPotwierdzonejTlo, 
	   GRK_KolorRezerwacjiPojedynczejPotwierdzonejTekst, 
	   GRK_KolorRezerwacjiPojedynczejZablokowanejTlo, 
	   GRK_KolorRezerwacjiPojedynczejZablokowanejTekst, 
	   GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTlo, 
	   GRK_KolorRezerwacjiGrupowejNiepotwierdzonejTekst, 
	   GRK_KolorRezerwacjiGrupowejPotwierdzonejTlo, 
	   GRK_KolorRezerwacjiGrupowejPotwierdzonejTekst, 
	   GRK_KolorRezerwacjiGrupowejZablokowanejTlo, 
	   GRK_KolorRezerwacjiGrupowejZablokowanejTekst, 
	   GRK_KolorMeldukuNierozliczonegoTlo, 
	   GRK_KolorMeldukuNierozliczonegoTekst, 
	   GRK_KolorMeldunkuRozliczonegoTlo, 
	   GRK_KolorMeldunkuRozliczonegoTekst, 
	   GRK_KolorSiatkiDostepnychZasobowTlo, 
	   GRK_KolorSiatkiDostepnychZasobowTekst, 
	   GRK_KolorDniWeekendowych, 
	   GRK_KolorPionowegoSeparatoraInterwalow, 
	   GRK_KolorKursora, 
	   GRK_KolorEdytowanegoZasobuTlo, 
	   GRK_KolorEdytowanegoZasobuTekst, 
	   GRK_KolorZanaczeniaNaDiagramiePierwszy, 
	   GRK_KolorZaznaczeniaNaDiagramieDrugi, 
	   GRK_KolorRezerwacjiArchiwalnejTlo, 
	   GRK_KolorRezerwacjiArchiwalnejTekst, 
	   GRK_KolorAwarii, 
	   GRK_KolorRezerwacjiOnlineTlo, 
	   GRK_KolorRezerwacjiOnlineTekst, 
	   GRK_KolorTlaGrafika, 
	   GRK_KolorTlaRezerwacjiNiezaplaconej 
	FROM #GRK_Dodane 
	WHERE NrWiersza_Dodane = @nr_wiersza

	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
	BEGIN
		DECLARE @strObiekt NVARCHAR(100)
		set @strObiekt = ''
	END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'GRK_GrafikKolory'

END
";
            // Every failed check raises severity 16 and rolls back the whole statement, so one bad
            // row rejects the entire batch.
            return result;
            }
        }
    }
