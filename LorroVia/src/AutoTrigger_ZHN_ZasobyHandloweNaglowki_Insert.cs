using TortaDor;

#pragma warning disable 1591

namespace LorroVia
{
    public class AutoTrigger_ZHN_ZasobyHandloweNaglowki_Insert
    {
        /// <summary>
        /// Builds the INSTEAD OF INSERT trigger for ZHN_ZasobyHandloweNaglowki. Callers whose
        /// APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check below and
        /// go straight to ID assignment.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_ZHN_ZasobyHandloweNaglowki_Insert";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // For other callers, the checks run in order and the first failure raises severity 16
            // and rolls back the whole statement. ID, Nazwa and Nr must not match any existing
            // row, Nazwa must be non-null and non-empty, Nr must be at least 1, and Opis must be
            // non-null. Any non-null OBRID1..3 must exist in OBR_Obrazki. The station lookup by
            // HOST_NAME() starts from defaults of CzyCentrala = 1 and WysylkaDwukierunkowa = 1. If
            // no station or metadata row is found, the head-office rule therefore does not block.
            // It blocks only when the station is a branch and the table is one-way, deletable and
            // sent. IDs that are null or at most 0 get a value from spPodajIDDlaTabeli. For
            // example, two inserted rows with IDs 0 and 57 become one new generated ID and 57.
            // Each row is matched back by its number in a numbered copy of INSERTED, so rows
            // sharing the same input ID, such as several zeros, are each inserted once, under
            // their own ID. spTZM_ZapiszZmiane registers the change once, after all rows are
            // written.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZHN_ZasobyHandloweNaglowki_Insert
ON ZHN_ZasobyHandloweNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHN_ZasobyHandloweNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHN_ZasobyHandloweNaglowki'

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
    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i, ZHN_ZasobyHandloweNaglowki x WHERE i.ZHN_ID = x.ZHN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i WHERE i.ZHN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i WHERE LEN(i.ZHN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i, ZHN_ZasobyHandloweNaglowki x WHERE i.ZHN_Nazwa = x.ZHN_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i WHERE i.ZHN_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i, ZHN_ZasobyHandloweNaglowki x WHERE i.ZHN_Nr = x.ZHN_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHN_ID FROM INSERTED i WHERE i.ZHN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZHN_OBRID1 FROM INSERTED i 
        WHERE ZHN_OBRID1 IS NOT NULL AND ZHN_OBRID1 NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZHN_OBRID2 FROM INSERTED i 
        WHERE ZHN_OBRID2 IS NOT NULL AND ZHN_OBRID2 NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZHN_OBRID3 FROM INSERTED i 
        WHERE ZHN_OBRID3 IS NOT NULL AND ZHN_OBRID3 NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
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
    WHERE TAM_TabelaNazwa = 'ZHN_ZasobyHandloweNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZHN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZHN_ID FROM #ZHN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZHN_ZasobyHandloweNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZHN_ZasobyHandloweNaglowki with (ROWLOCK) (
       ZHN_ID, 
       ZHN_Nazwa, 
       ZHN_Nr, 
       ZHN_Opis, 
       ZHN_CzyDostepnyOnline, 
       ZHN_OBRID1, 
       ZHN_OBRID2, 
       ZHN_OBRID3 ) 
    SELECT
       @ustalony_id, 
       ZHN_Nazwa, 
       ZHN_Nr, 
       ZHN_Opis, 
       ZHN_CzyDostepnyOnline, 
       ZHN_OBRID1, 
       ZHN_OBRID2, 
       ZHN_OBRID3 
    FROM #ZHN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZHN_ZasobyHandloweNaglowki'

END
";
            return dbStoredObject;
        }
    }
}
