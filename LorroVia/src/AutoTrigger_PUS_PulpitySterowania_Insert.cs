/*
 * Supplies the SQL Server trigger that takes the place of inserts into PUS_PulpitySterowania,
 * packaged as a DBStoredObject holding a name, a type and T-SQL text. The single static method
 * builds that object, and nothing is shared between calls. Inside the trigger, the inserted rows
 * are validated first, unless APP_NAME() is one of three listed names. A cursor then copies the
 * rows into the table one at a time, assigning an ID where the supplied one is missing or not
 * positive. After all rows are inserted, dbo.spTZM_ZapiszZmiane runs once with the table name.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Holds the definition of the INSTEAD OF INSERT trigger on PUS_PulpitySterowania, which is
	/// handed to the database layer as a DBStoredObject.
	/// </summary>
	public class AutoTrigger_PUS_PulpitySterowania_Insert
	{
		/// <summary>
		/// Builds a new definition object on every call. The object carries the trigger's name, its
		/// type and its full T-SQL text.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The object starts empty, and _Name, _Typ and _Text are all set before it is
			// returned, so callers always get a complete definition. A new instance is built on
			// each call, so changing one returned object does not affect another. The trigger text
			// names the table literally in several places: the ON clause, both message variables,
			// the TAM_TabeleMetadane lookup, the INSERT target, and the calls to
			// spPodajIDDlaTabeli and spTZM_ZapiszZmiane. Renaming the table therefore means
			// editing each of them.
			DBStoredObject dbObj = new DBStoredObject ();
			// Keep this name equal to the name in the CREATE TRIGGER statement below, because the
			// object is identified by it.
			dbObj._Name = "AutoTrigger_PUS_PulpitySterowania_Insert";
			// The validation checks run in a fixed order. The first one that matches raises a
			// severity-16 error, rolls back the transaction and returns, so no row from the
			// statement is inserted. The order is: PUS_ID already in the table; PUS_Nazwa null,
			// empty or already used; PUS_Nr null, below 1 or already used; then each reference
			// column checked against its parent table's ID. A null reference passes, but
			// PUS_TORIDDomyslny = 5 fails unless TOR_TypyOtwarciaRachunku holds TOR_ID 5. Callers
			// whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip the whole
			// block.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// Because the trigger runs INSTEAD OF INSERT, rows reach the table only through the
			// INSERT inside it. A new PUS_ column must be added to both the column list and the
			// SELECT list there, or its value is silently dropped.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PUS_PulpitySterowania_Insert
ON PUS_PulpitySterowania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PUS_PulpitySterowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PUS_PulpitySterowania'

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
    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i, PUS_PulpitySterowania x WHERE i.PUS_ID = x.PUS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PUS_Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE LEN(i.PUS_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i, PUS_PulpitySterowania x WHERE i.PUS_Nazwa = x.PUS_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PUS_Nr.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i WHERE i.PUS_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PUS_ID FROM INSERTED i, PUS_PulpitySterowania x WHERE i.PUS_Nr = x.PUS_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDPoZalogowaniu FROM INSERTED i 
        WHERE PUS_PULIDPoZalogowaniu IS NOT NULL AND PUS_PULIDPoZalogowaniu NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDDomyslnyEkranSprzedazy FROM INSERTED i 
        WHERE PUS_PULIDDomyslnyEkranSprzedazy IS NOT NULL AND PUS_PULIDDomyslnyEkranSprzedazy NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDPoOdlozeniuRachunku FROM INSERTED i 
        WHERE PUS_PULIDPoOdlozeniuRachunku IS NOT NULL AND PUS_PULIDPoOdlozeniuRachunku NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDEkranListyRachunkow FROM INSERTED i 
        WHERE PUS_PULIDEkranListyRachunkow IS NOT NULL AND PUS_PULIDEkranListyRachunkow NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDEkranPoZamknieciuRachunku FROM INSERTED i 
        WHERE PUS_PULIDEkranPoZamknieciuRachunku IS NOT NULL AND PUS_PULIDEkranPoZamknieciuRachunku NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDPulpitBezLogowania FROM INSERTED i 
        WHERE PUS_PULIDPulpitBezLogowania IS NOT NULL AND PUS_PULIDPulpitBezLogowania NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_TORIDDomyslny FROM INSERTED i 
        WHERE PUS_TORIDDomyslny IS NOT NULL AND PUS_TORIDDomyslny NOT IN (SELECT TOR_ID FROM TOR_TypyOtwarciaRachunku))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TOR_TypyOtwarciaRachunku.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_UKSIDDomyslny FROM INSERTED i 
        WHERE PUS_UKSIDDomyslny IS NOT NULL AND PUS_UKSIDDomyslny NOT IN (SELECT UKS_ID FROM UKS_UkladySali))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UKS_UkladySali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_FRBIDDomyslny FROM INSERTED i 
        WHERE PUS_FRBIDDomyslny IS NOT NULL AND PUS_FRBIDDomyslny NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_NAPIDDomyslny FROM INSERTED i 
        WHERE PUS_NAPIDDomyslny IS NOT NULL AND PUS_NAPIDDomyslny NOT IN (SELECT NAP_ID FROM NAP_RodzajeNapiwkow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem NAP_RodzajeNapiwkow.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PUS_PULIDPoWydrukowaniuRachunkuWstepnego FROM INSERTED i 
        WHERE PUS_PULIDPoWydrukowaniuRachunkuWstepnego IS NOT NULL AND PUS_PULIDPoWydrukowaniuRachunkuWstepnego NOT IN (SELECT PUL_ID FROM PUL_Pulpity))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PUL_Pulpity.'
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
    WHERE TAM_TabelaNazwa = 'PUS_PulpitySterowania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PUS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PUS_ID FROM #PUS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PUS_PulpitySterowania', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PUS_PulpitySterowania with (ROWLOCK) (
       PUS_ID, 
       PUS_Nazwa, 
       PUS_Nr, 
       PUS_PULIDPoZalogowaniu, 
       PUS_PULIDDomyslnyEkranSprzedazy, 
       PUS_PULIDPoOdlozeniuRachunku, 
       PUS_PULIDEkranListyRachunkow, 
       PUS_PULIDEkranPoZamknieciuRachunku, 
       PUS_CzyPytanieOIloscGosci, 
       PUS_PULIDPulpitBezLogowania, 
       PUS_TORIDDomyslny, 
       PUS_UKSIDDomyslny, 
       PUS_FRBIDDomyslny, 
       PUS_NAPIDDomyslny, 
       PUS_PULIDPoWydrukowaniuRachunkuWstepnego, 
       PUS_SposobWylogowaniaAutomatycznego ) 
    SELECT
       @ustalony_id, 
       PUS_Nazwa, 
       PUS_Nr, 
       PUS_PULIDPoZalogowaniu, 
       PUS_PULIDDomyslnyEkranSprzedazy, 
       PUS_PULIDPoOdlozeniuRachunku, 
       PUS_PULIDEkranListyRachunkow, 
       PUS_PULIDEkranPoZamknieciuRachunku, 
       PUS_CzyPytanieOIloscGosci, 
       PUS_PULIDPulpitBezLogowania, 
       PUS_TORIDDomyslny, 
       PUS_UKSIDDomyslny, 
       PUS_FRBIDDomyslny, 
       PUS_NAPIDDomyslny, 
       PUS_PULIDPoWydrukowaniuRachunkuWstepnego, 
       PUS_SposobWylogowaniaAutomatycznego 
    FROM #PUS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PUS_PulpitySterowania'

END
";
			// The last check reads the most recently active STA_Stanowiska row for HOST_NAME() and
			// the TAM_TabeleMetadane row for this table. It rejects the insert only when
			// VSSP_CzyCentrala is 0, TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is
			// 0, TAM_CzyWysylacDane is 1, and the activity date is earlier than now plus 11
			// months. When either row is missing, the variables keep their defaults, which block
			// nothing. Each row is then numbered in #PUS_Dodane and inserted alone: PUS_ID 42
			// stays 42, while null, 0 or -3 takes an ID from spPodajIDDlaTabeli.
			return dbObj;
		}
	}
}
