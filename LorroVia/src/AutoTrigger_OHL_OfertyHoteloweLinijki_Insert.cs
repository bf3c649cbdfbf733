/*
 * Supplies, through CreateStoredObject, a DBStoredObject holding the name and full text of an
 * INSTEAD OF INSERT trigger on OHL_OfertyHoteloweLinijki. When APP_NAME() is not one of the three
 * listed service names, the trigger first validates all incoming rows and aborts on the first
 * failure. It then numbers a copy of INSERTED and walks it with a cursor, inserting one row per
 * pass. A positive OHL_ID is kept; for a null or non-positive one, spPodajIDDlaTabeli is called,
 * so three rows with ID 0 mean three calls. After the loop, spTZM_ZapiszZmiane runs once for the
 * table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OHL_OfertyHoteloweLinijki_Insert
    {
        #region Methods

        /// <summary>
        /// Only fills and returns the object, and no SQL runs here. An error in the trigger text
        /// therefore surfaces only when that text is executed against a database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject resObj = new DBStoredObject();

            // This string has to match the trigger name inside _Text, because the text is what
            // actually creates the trigger. Renaming one without the other leaves them out of
            // step.
            resObj._Name = "AutoTrigger_OHL_OfertyHoteloweLinijki_Insert";
            resObj._Typ = DBStoredObjectTypes.TR;

            // The checks abort on the first hit, in this order: an OHL_ID already in the table; a
            // null OHL_OHNID, OHL_ARTID or OHL_CzyLiczycZaKazdyDzienPobytu; an OHL_OHNID missing
            // from OHN_OfertyHoteloweNaglowki; an OHL_ARTID missing from ART_Artykuly. Each
            // failure raises severity 16 and rolls back the whole statement. The last check can
            // reject the insert only when the newest STA_Stanowiska row for HOST_NAME() has
            // VSSP_CzyCentrala 0. The table's TAM_TabeleMetadane row must also have
            // TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna 0 and TAM_CzyWysylacDane 1.
            // If no rows match, the defaults keep the insert allowed.
            resObj._Text = @"
CREATE TRIGGER AutoTrigger_OHL_OfertyHoteloweLinijki_Insert
ON OHL_OfertyHoteloweLinijki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OHL_OfertyHoteloweLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OHL_OfertyHoteloweLinijki'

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
    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i, OHL_OfertyHoteloweLinijki x WHERE i.OHL_ID = x.OHL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> ID nagłówka.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Artykuł dodawany.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OHL_ID FROM INSERTED i WHERE i.OHL_CzyLiczycZaKazdyDzienPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Liczyć za każdy dzień.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OHL_OHNID FROM INSERTED i 
        WHERE OHL_OHNID IS NOT NULL AND OHL_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OHL_ARTID FROM INSERTED i 
        WHERE OHL_ARTID IS NOT NULL AND OHL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'OHL_OfertyHoteloweLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OHL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OHL_ID FROM #OHL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OHL_OfertyHoteloweLinijki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OHL_OfertyHoteloweLinijki with (ROWLOCK) (
       OHL_ID, 
       OHL_OHNID, 
       OHL_ARTID, 
       OHL_Ilosc, 
       OHL_CenaBrutto, 
       OHL_VATNr, 
       OHL_CzyLiczycZaKazdyDzienPobytu, 
       OHL_CzyLiczycZaKazdaOsobe ) 
    SELECT
       @ustalony_id, 
       OHL_OHNID, 
       OHL_ARTID, 
       OHL_Ilosc, 
       OHL_CenaBrutto, 
       OHL_VATNr, 
       OHL_CzyLiczycZaKazdyDzienPobytu, 
       OHL_CzyLiczycZaKazdaOsobe 
    FROM #OHL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OHL_OfertyHoteloweLinijki'

END
";

            // Only _Name, _Typ and _Text are set by this method. Every other member keeps whatever
            // the DBStoredObject constructor gave it.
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
