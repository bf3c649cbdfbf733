/*
 * Builds a DBStoredObject for an INSTEAD OF INSERT trigger on OXW_ObrXWyr, whose rows point at
 * OBR_Obrazki and WYR_WyswietlaczeReklam through OXW_OBRID and OXW_WYRID. The trigger validates
 * INSERTED first. It then copies INSERTED into the temp table #OXW_Dodane with a row number and
 * walks it with a local fast-forward cursor. For each row it inserts only the five listed columns
 * under an ID it has settled on. CreateStoredObject only fills in the name, type and text and runs
 * no SQL itself.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OXW_ObrXWyr_Insert
    {
		public static DBStoredObject CreateStoredObject()
		{
			// Each call creates a new DBStoredObject, so callers never share one instance.
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_OXW_ObrXWyr_Insert";
			// The service sessions skip the checks, but their rows still pass through the cursor
			// loop, so they also get IDs assigned and still cause spTZM_ZapiszZmiane to run. The
			// head-office test fails only when VSSP_CzyCentrala is 0 and the flags are
			// TAM_CzyWysylkaDwukierunkowa 0, TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1,
			// with the activity date earlier than 11 months from now.
			SO._Typ =         DBStoredObjectTypes.TR;
			// The service applications skip every check. In order, the checks are: an id already
			// in the table, null OBRID, null WYRID, null CzasWyswietlania, an unknown OBR_Obrazki
			// reference, an unknown WYR_WyswietlaczeReklam reference, and finally the head-office
			// rule. The first check that fails rolls back the transaction. A row with OXW_ID null
			// or <= 0 gets an id from spPodajIDDlaTabeli, for example 0 becomes the next id. A
			// positive id is kept. Each row is matched back by its number in a numbered copy of
			// INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs once,
			// after the loop.
			SO._Text = @"
CREATE TRIGGER AutoTrigger_OXW_ObrXWyr_Insert
ON OXW_ObrXWyr
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXW_ObrXWyr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXW_ObrXWyr'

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
    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i, OXW_ObrXWyr x WHERE i.OXW_ID = x.OXW_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Obrazek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_WYRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Wyświetlacz.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_CzasWyswietlania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czas wyświetlania.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXW_OBRID FROM INSERTED i 
        WHERE OXW_OBRID IS NOT NULL AND OXW_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXW_WYRID FROM INSERTED i 
        WHERE OXW_WYRID IS NOT NULL AND OXW_WYRID NOT IN (SELECT WYR_ID FROM WYR_WyswietlaczeReklam))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WYR_WyswietlaczeReklam.'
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
    WHERE TAM_TabelaNazwa = 'OXW_ObrXWyr' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXW_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXW_ID FROM #OXW_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXW_ObrXWyr', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXW_ObrXWyr with (ROWLOCK) (
       OXW_ID, 
       OXW_OBRID, 
       OXW_WYRID, 
       OXW_CzasWyswietlania, 
       OXW_KolejnoscWyswietlania ) 
    SELECT
       @ustalony_id, 
       OXW_OBRID, 
       OXW_WYRID, 
       OXW_CzasWyswietlania, 
       OXW_KolejnoscWyswietlania 
    FROM #OXW_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXW_ObrXWyr'

END
";
			return SO;
		}
    }
}
