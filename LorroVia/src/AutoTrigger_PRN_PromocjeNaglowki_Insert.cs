/*
 * Produces the definition of an INSTEAD OF INSERT trigger for PRN_PromocjeNaglowki as a
 * DBStoredObject holding a name, the trigger type and the full T-SQL text. The SQL first runs the
 * validation and head-office checks for apps other than the three service apps, stopping at the
 * first failure. It then copies INSERTED into a numbered temp table and walks it with a cursor,
 * inserting one row at a time under a resolved ID and logging each row for non-service apps. After
 * the loop it records a single table change through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for PRN_PromocjeNaglowki, which has the same
    /// service-app bypass, lookups and ID rule as the other insert triggers. Checks for other apps:
    /// PRN_Nr must be set, at least 1 and not already in the table, and PRN_Skrot and PRN_Nazwa
    /// must be set and non-empty.
    /// </summary>
    public class AutoTrigger_PRN_PromocjeNaglowki_Insert
    {
		/// <summary>
		/// Static and stateless, so each call builds and returns a new DBStoredObject with the same
		/// three values. Nothing runs against a database here, because the trigger exists only as
		/// text in _Text. The checks inside that text run in a fixed order, and the first failing
		/// one decides the error message. For example, a row with PRN_Nr = 0 and an empty PRN_Skrot
		/// is reported as a non-positive number, because the PRN_Nr checks come before the
		/// PRN_Skrot checks.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
        {
            // The object is filled field by field and not through a constructor, so nothing forces
            // all three fields to be set together.
            DBStoredObject thisObj = new DBStoredObject();
			// Keep this equal to the name after CREATE TRIGGER in the text below. Both spell
			// AutoTrigger_PRN_PromocjeNaglowki_Insert, and renaming only one of them leaves the
			// two out of step.
			thisObj._Name = "AutoTrigger_PRN_PromocjeNaglowki_Insert";
			// In the SQL, ROLLBACK TRAN inside the trigger undoes the caller's whole transaction,
			// not just the rejected rows. A null PRN_KOGID passes the KOG_KontrahenciGrupy check,
			// and only a non-null value that matches no KOG_ID fails it.
			// @runCzyBylaZmianaIstotnychPol is set to 1 and is never changed, so that term of the
			// head-office condition is always true. In the loop, a batch with PRN_IDs 0, NULL and
			// 57 gets two IDs from spPodajIDDlaTabeli and keeps 57. ROW_NUMBER numbers those rows
			// 1 to 3 in no set order, and each row is fetched and inserted exactly once. The temp
			// table #PRN_Dodane is local to the trigger and is dropped when the trigger ends.
			thisObj._Typ = DBStoredObjectTypes.TR;
			// The PRN_Nr check only compares against existing rows, so two rows with the same
			// number in one batch both pass. LEN ignores trailing spaces, so a name of only spaces
			// counts as empty. Each row inserted by another app gets a log entry with LOG_LOTID 2
			// and LOG_LOPID 1, keyed by its final ID. A null PRN_Nazwa would make @strZapis null,
			// but the earlier null check rejects that. Names longer than 100 characters are cut to
			// fit @strObiekt. The head-office block applies only at a non-central site, with
			// one-way sync, a deletable table, sending enabled, and a last-activity date under 11
			// months ahead of now.
			thisObj._Text = @"
CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Insert
ON PRN_PromocjeNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRN_PromocjeNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRN_PromocjeNaglowki'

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
    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i, PRN_PromocjeNaglowki x WHERE i.PRN_ID = x.PRN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i, PRN_PromocjeNaglowki x WHERE i.PRN_Nr = x.PRN_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID from inserted i where len(i.PRN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE i.PRN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRN_ID FROM INSERTED i WHERE LEN(i.PRN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PRN_KOGID FROM INSERTED i 
        WHERE PRN_KOGID IS NOT NULL AND PRN_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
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
    WHERE TAM_TabelaNazwa = 'PRN_PromocjeNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PRN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PRN_ID FROM #PRN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PRN_PromocjeNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PRN_PromocjeNaglowki with (ROWLOCK) (
       PRN_ID, 
       PRN_Nr, 
       PRN_Skrot, 
       PRN_Nazwa, 
       PRN_DataOd, 
       PRN_DataDo, 
       PRN_OdGodz, 
       PRN_DoGodz, 
       PRN_Pn, 
       PRN_Wt, 
       PRN_Sr, 
       PRN_Cz, 
       PRN_Pt, 
       PRN_So, 
       PRN_Nd, 
       PRN_CzyZablokowana, 
       PRN_CzyAutomatyczne, 
       PRN_CzyMoznaWylaczyc, 
       PRN_CzyMoznaSterowac, 
       PRN_CzyWDostawie, 
       PRN_CzyWLokalu, 
       PRN_CzyNaWynos, 
       PRN_MinimalnaWartoscRachunku, 
       PRN_KOGID, 
       PRN_Opis, 
       PRN_CzyNaliczacPunkty, 
       PRN_OR, 
       PRN_KrotnoscWRachunku, 
       PRN_KrotnoscDziennieKlient, 
       PRN_KrotnoscDziennieTotal, 
       PRN_KrotnoscOkresowoKlient, 
       PRN_KrotnoscOkresowoTotal, 
       PRN_PRGID ) 
    SELECT
       @ustalony_id, 
       PRN_Nr, 
       PRN_Skrot, 
       PRN_Nazwa, 
       PRN_DataOd, 
       PRN_DataDo, 
       PRN_OdGodz, 
       PRN_DoGodz, 
       PRN_Pn, 
       PRN_Wt, 
       PRN_Sr, 
       PRN_Cz, 
       PRN_Pt, 
       PRN_So, 
       PRN_Nd, 
       PRN_CzyZablokowana, 
       PRN_CzyAutomatyczne, 
       PRN_CzyMoznaWylaczyc, 
       PRN_CzyMoznaSterowac, 
       PRN_CzyWDostawie, 
       PRN_CzyWLokalu, 
       PRN_CzyNaWynos, 
       PRN_MinimalnaWartoscRachunku, 
       PRN_KOGID, 
       PRN_Opis, 
       PRN_CzyNaliczacPunkty, 
       PRN_OR, 
       PRN_KrotnoscWRachunku, 
       PRN_KrotnoscDziennieKlient, 
       PRN_KrotnoscDziennieTotal, 
       PRN_KrotnoscOkresowoKlient, 
       PRN_KrotnoscOkresowoTotal, 
       PRN_PRGID 
    FROM #PRN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = PRN_Nazwa
        FROM #PRN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'PRN_PromocjeNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PRN_PromocjeNaglowki'

END
";
			// The caller receives the object holding the trigger's name, type and CREATE TRIGGER
			// text, and whatever uses it decides when the text runs.
			return thisObj;
        }
	}
}
