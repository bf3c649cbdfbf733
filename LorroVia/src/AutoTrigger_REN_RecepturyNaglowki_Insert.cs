/*
 * Produces an INSTEAD OF INSERT trigger on REN_RecepturyNaglowki that validates recipe headers,
 * assigns their keys and inserts them row by row. Callers other than ZALTARENSerwis,
 * ZALTARENSerwisApp and SQLRemoting go through field checks and then the central-station check,
 * and any failure aborts the whole statement with RAISERROR and ROLLBACK. For all callers, rows
 * from INSERTED are copied into the temporary table #REN_Dodane and inserted one at a time.
 * Non-service callers also get one log entry per row. After the loop, spTZM_ZapiszZmiane is called
 * once with the table name.
 */
using TortaDor;
namespace LorroVia
{
	/// <summary>
	/// The field checks run in a fixed order, and the first hit decides the message: existing
	/// REN_ID, NULL REN_ARTID, NULL or empty REN_Skrot, NULL or empty REN_Nazwa, NULL
	/// REN_IloscPorcji, then an REN_ARTID absent from ART_Artykuly. One bad row rejects the whole
	/// batch. LEN ignores trailing spaces, so a REN_Skrot of '   ' has length 0 and is refused as
	/// empty.
	/// </summary>
	public class AutoTrigger_REN_RecepturyNaglowki_Insert
	{
		/// <summary>
		/// The recipe trigger's row loop handles an ID of null or at most 0 by taking a new key
		/// from spPodajIDDlaTabeli. A positive ID is kept as given. Each row is matched back by
		/// its number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObj = new DBStoredObject();
			dbObj._Name = "AutoTrigger_REN_RecepturyNaglowki_Insert";
			// The central-station check comes after the field checks, so invalid data reports its
			// field error first. With no station row for HOST_NAME(), @runCzyCentrala stays 1 and
			// the insert is allowed.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// ROW_NUMBER over (SELECT NULL) numbers the rows 1..n in no set order. That number,
			// not REN_ID, is the row key, since several rows may share REN_ID 0 or NULL. Two such
			// rows get numbers 1 and 2 and two separate keys from spPodajIDDlaTabeli. Only the
			// eleven listed columns are copied; any other column of REN_RecepturyNaglowki gets its
			// default or NULL.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_REN_RecepturyNaglowki_Insert
ON REN_RecepturyNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'REN_RecepturyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'REN_RecepturyNaglowki'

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
    IF EXISTS (SELECT i.REN_ID FROM INSERTED i, REN_RecepturyNaglowki x WHERE i.REN_ID = x.REN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID from inserted i where len(i.REN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE LEN(i.REN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.REN_ID FROM INSERTED i WHERE i.REN_IloscPorcji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Ilość porcji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.REN_ARTID FROM INSERTED i 
        WHERE REN_ARTID IS NOT NULL AND REN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'REN_RecepturyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #REN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, REN_ID FROM #REN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'REN_RecepturyNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO REN_RecepturyNaglowki with (ROWLOCK) (
       REN_ID, 
       REN_ARTID, 
       REN_Skrot, 
       REN_Nazwa, 
       REN_IloscPorcji, 
       REN_WielkoscPorcjiWJMZ, 
       REN_Opis, 
       REN_DataModyfikacji, 
       REN_CzyZablokowana, 
       REN_CzyUsunieta, 
       REN_CzyDomyslna ) 
    SELECT
       @ustalony_id, 
       REN_ARTID, 
       REN_Skrot, 
       REN_Nazwa, 
       REN_IloscPorcji, 
       REN_WielkoscPorcjiWJMZ, 
       REN_Opis, 
       REN_DataModyfikacji, 
       REN_CzyZablokowana, 
       REN_CzyUsunieta, 
       REN_CzyDomyslna 
    FROM #REN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = REN_Nazwa
        FROM #REN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'REN_RecepturyNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'REN_RecepturyNaglowki'

END
";
			// Each log entry is written right after its row's insert, with LOG_Klucz set to the
			// assigned ID rather than the submitted one. A row sent with REN_ID 0 is therefore
			// logged under its new key. The message uses REN_Nazwa, which the field checks have
			// already required to be non-empty for these callers.
			return dbObj;
		}
	}
}
