/*
 * Produces, via CreateStoredObject, a DBStoredObject whose _Text creates an INSTEAD OF INSERT
 * trigger on OHM_OfertyHoteloweMiedzynarodoweOpisy. For sessions whose APP_NAME() differs from all
 * three listed service names, the trigger validates the whole INSERTED set before writing
 * anything; sessions with one of those names go straight to the insert loop. The loop copies
 * INSERTED into #OHM_Dodane with a row number, then fetches one number and ID at a time. It keeps
 * a positive OHM_ID or asks spPodajIDDlaTabeli for one, and inserts just that numbered row.
 * spTZM_ZapiszZmiane is called once, after the cursor is closed and deallocated.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Insert
    {
        #region Methods

        /// <summary>
        /// Every call builds a separate object from constants, so the result never depends on
        /// earlier calls. The SQL inside is neither run nor checked here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject resObj = new DBStoredObject();

            // This string and the name after CREATE TRIGGER in _Text are kept identical, so a
            // rename has to touch both places.
            resObj._Name = "AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Insert";
            resObj._Typ = DBStoredObjectTypes.TR;

            // The checks abort on the first hit, in this order: OHM_ID already present, null
            // OHM_OHNID, null OHM_JEZID, null OHM_Nazwa, empty OHM_Nazwa, null OHM_Opis, unknown
            // OHM_OHNID in OHN_OfertyHoteloweNaglowki, unknown OHM_JEZID in JEZ_Jezyki. LEN
            // ignores trailing spaces, so a name of three spaces has length 0 and is refused,
            // while 'Spa  ' has length 3 and passes. A null name meets the null check first.
            // OHM_OpisRozszerzony is copied but never required. A failure raises severity 16 and
            // rolls back, so valid rows in the same statement are lost too.
            resObj._Text = @"
CREATE TRIGGER AutoTrigger_OHM_OfertyHoteloweMiedzynarodoweOpisy_Insert
ON OHM_OfertyHoteloweMiedzynarodoweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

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
    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i, OHM_OfertyHoteloweMiedzynarodoweOpisy x WHERE i.OHM_ID = x.OHM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H>.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE LEN(i.OHM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHM_ID FROM INSERTED i WHERE i.OHM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OHM_OHNID FROM INSERTED i 
        WHERE OHM_OHNID IS NOT NULL AND OHM_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OHM_JEZID FROM INSERTED i 
        WHERE OHM_JEZID IS NOT NULL AND OHM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEZ_Jezyki.'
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
    WHERE TAM_TabelaNazwa = 'OHM_OfertyHoteloweMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OHM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OHM_ID FROM #OHM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OHM_OfertyHoteloweMiedzynarodoweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OHM_OfertyHoteloweMiedzynarodoweOpisy with (ROWLOCK) (
       OHM_ID, 
       OHM_OHNID, 
       OHM_JEZID, 
       OHM_Nazwa, 
       OHM_Opis, 
       OHM_OpisRozszerzony ) 
    SELECT
       @ustalony_id, 
       OHM_OHNID, 
       OHM_JEZID, 
       OHM_Nazwa, 
       OHM_Opis, 
       OHM_OpisRozszerzony 
    FROM #OHM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OHM_OfertyHoteloweMiedzynarodoweOpisy'

END
";

            // The caller receives the object with just these three members filled in. Anything
            // else on DBStoredObject stays at its constructor values.
            return resObj;
        }

        #endregion

        #region Behavior

        #endregion

        #region State

        #endregion

        #region Dependencies

        #endregion

        #region References

        #endregion
    }
}
