/*
 * Produces the definition of an INSTEAD OF INSERT trigger for OXR_OhnXRoz as a DBStoredObject
 * whose _Text holds the trigger's T-SQL. The trigger validates the incoming rows, including that
 * both referenced parents exist, and checks the calling workstation. It then writes the rows
 * itself one at a time, assigning IDs where needed, and finishes by calling
 * dbo.spTZM_ZapiszZmiane. Any failed check raises an error and rolls back the whole transaction.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXR_OhnXRoz_Insert
    {
        /// <summary>
        /// Each call builds and fills a new object; nothing is kept between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            // Must stay equal to the name in the CREATE TRIGGER text, or the object and the
            // trigger it creates go by different names.
            storedObject._Name = "AutoTrigger_OXR_OhnXRoz_Insert";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, checks run in order and
            // the first failure raises severity 16 and rolls back: an OXR_ID already present; NULL
            // OXR_OHNID, OXR_ROZID or OXR_Kolejnosc; an OXR_OHNID absent from
            // OHN_OfertyHoteloweNaglowki; an OXR_ROZID absent from ROZ_RodzajeZasobow.
            // OXR_CenaBrutto is not checked, so NULL passes. The workstation and
            // TAM_TabeleMetadane check then works as for other tables: refusal only when every
            // flag matches, and a missing row leaves defaults that let the insert through.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Insert
ON OXR_OhnXRoz
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXR_OhnXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXR_OhnXRoz'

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
    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i, OXR_OhnXRoz x WHERE i.OXR_ID = x.OXR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Oferta hotelowa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rodzaj zasobu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kolejność.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXR_OHNID FROM INSERTED i 
        WHERE OXR_OHNID IS NOT NULL AND OXR_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXR_ROZID FROM INSERTED i 
        WHERE OXR_ROZID IS NOT NULL AND OXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'OXR_OhnXRoz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXR_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXR_ID FROM #OXR_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXR_OhnXRoz', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXR_OhnXRoz with (ROWLOCK) (
       OXR_ID, 
       OXR_OHNID, 
       OXR_ROZID, 
       OXR_CenaBrutto, 
       OXR_Kolejnosc ) 
    SELECT
       @ustalony_id, 
       OXR_OHNID, 
       OXR_ROZID, 
       OXR_CenaBrutto, 
       OXR_Kolejnosc 
    FROM #OXR_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXR_OhnXRoz'

END
";
            // In the returned text, rows are copied with row numbers into #OXR_Dodane and inserted
            // one per cursor step, with the five listed columns; an OXR_ID of NULL or 0 gets a new
            // value from spPodajIDDlaTabeli, a positive one is kept. For service callers no checks
            // run, so their rows go straight to this loop.
            return storedObject;
        }
    }
}
