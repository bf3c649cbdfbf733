/*
 * Produces a descriptor holding the name and full SQL text of an INSTEAD OF INSERT trigger on
 * SAU_SposobyAutoryzacjiTransakcji; the method itself runs no SQL. In the trigger, callers whose
 * APP_NAME() is not one of the three listed names go through a validation block and then a site
 * check. Any failure rolls back the whole statement. Rows that get past these are numbered into a
 * temp table and inserted one at a time by a cursor, with each ID resolved per row. After the
 * loop, spTZM_ZapiszZmiane is called once.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for SAU_SposobyAutoryzacjiTransakcji. It follows the
    /// same pattern as the SCK trigger: checks are skipped for the three service application names,
    /// a batch fails as a whole, and IDs that are null or not positive are replaced through
    /// spPodajIDDlaTabeli.
    /// </summary>
    public class AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert
    {
        /// <summary>
        /// Static and stateless: builds a fresh DBStoredObject on every call, so a caller can
        /// change the returned instance without affecting later calls. Only _Name, _Typ and _Text
        /// are assigned here; every other member keeps whatever the DBStoredObject constructor
        /// gives it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the trigger the checks run in a fixed order, and the first one that matches
            // any row decides the outcome. A duplicate SAU_ID against rows already in the table
            // comes first, then the name checks, then the two SAU_SATID checks. Each failure
            // raises severity 16, rolls back and returns, so valid rows from the same INSERT are
            // not kept either.
            DBStoredObject storedObject = new DBStoredObject();
            // Must match the CREATE TRIGGER name in the text.
            storedObject._Name = "AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert";
            // The site check reads the most recently active station row for HOST_NAME(), then the
            // TAM_TabeleMetadane row for this table. When a lookup finds nothing, its variables
            // keep their defaults (central 1, two-way 1), and those defaults never block. The
            // check rejects only when the station is non-central and the metadata says one-way,
            // deletable and sent. It does not look at INSERTED, so an INSERT of zero rows can
            // still fail here.
            storedObject._Typ = DBStoredObjectTypes.TR;

            // SAU_Nazwa is rejected when null and, separately, when LEN is below 1. LEN ignores
            // trailing spaces, so a name made only of spaces also counts as empty. SAU_SATID is
            // required, and it must exist in SAT_SystemyAutoryzacjiTransakcji. Every column listed
            // in the INSERT is copied unchanged from INSERTED, except the ID.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SAU_SposobyAutoryzacjiTransakcji_Insert
ON SAU_SposobyAutoryzacjiTransakcji
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SAU_SposobyAutoryzacjiTransakcji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SAU_SposobyAutoryzacjiTransakcji'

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
    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i, SAU_SposobyAutoryzacjiTransakcji x WHERE i.SAU_ID = x.SAU_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE LEN(i.SAU_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SAU_ID FROM INSERTED i WHERE i.SAU_SATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola System.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.SAU_SATID FROM INSERTED i 
        WHERE SAU_SATID IS NOT NULL AND SAU_SATID NOT IN (SELECT SAT_ID FROM SAT_SystemyAutoryzacjiTransakcji))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SAT_SystemyAutoryzacjiTransakcji.'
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
    WHERE TAM_TabelaNazwa = 'SAU_SposobyAutoryzacjiTransakcji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #SAU_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, SAU_ID FROM #SAU_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'SAU_SposobyAutoryzacjiTransakcji', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO SAU_SposobyAutoryzacjiTransakcji with (ROWLOCK) (
       SAU_ID, 
       SAU_Nazwa, 
       SAU_SATID, 
       SAU_Serwer, 
       SAU_KatalogWymiany, 
       SAU_Port, 
       SAU_Baza, 
       SAU_User, 
       SAU_Haslo, 
       SAU_DodatkoweParametry, 
       SAU_CzyBlokowacWydrukZamowien, 
       SAU_CzyBlokowacRozchod, 
       SAU_CzyBlokowacLimit, 
       SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, 
       SAU_ZmianaFormyPlatnosci ) 
    SELECT
       @ustalony_id, 
       SAU_Nazwa, 
       SAU_SATID, 
       SAU_Serwer, 
       SAU_KatalogWymiany, 
       SAU_Port, 
       SAU_Baza, 
       SAU_User, 
       SAU_Haslo, 
       SAU_DodatkoweParametry, 
       SAU_CzyBlokowacWydrukZamowien, 
       SAU_CzyBlokowacRozchod, 
       SAU_CzyBlokowacLimit, 
       SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, 
       SAU_ZmianaFormyPlatnosci 
    FROM #SAU_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'SAU_SposobyAutoryzacjiTransakcji'

END
";
            // Each row gets its ID from spPodajIDDlaTabeli when SAU_ID is null, zero or negative,
            // and keeps its own ID otherwise. For IDs NULL, 0, -3 and 17, the procedure is called
            // three times and 17 is stored as given. Rows are matched back by NrWiersza_Dodane
            // rather than by ID, because several rows can share a null or non-positive ID.
            // spTZM_ZapiszZmiane runs after the loop even when no row was inserted.
            return storedObject;
        }
    }
}
