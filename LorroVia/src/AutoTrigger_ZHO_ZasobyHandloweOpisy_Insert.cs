/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZHO_ZasobyHandloweOpisy as a
 * DBStoredObject of type TR, for the caller to create from its script. Because the trigger
 * replaces the insert, rows reach the table only through the trigger's own per-row INSERT, and a
 * rollback or early RETURN stores nothing. Validation runs first, then IDs are settled row by row,
 * and spTZM_ZapiszZmiane is called once after the cursor ends. Sessions whose APP_NAME() is
 * ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every validation and the head-office
 * check, but still go through ID assignment.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory and keeps no state of its own.
    /// </summary>
    public class AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert
    {
        /// <summary>
        /// Returns a new object on every call and caches nothing, so a caller can change the result
        /// freely.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER script, so keep the two equal when
            // renaming.
            dbTrigger._Name = "AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert";
            // The checks run in order and the first failure sets the message, so a batch with
            // several faults reports only the earliest one; for example, a duplicate ID is
            // reported before a missing Nazwa. The run variables start at values that keep the
            // head-office block off. If no STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala
            // stays 1. If TAM_TabeleMetadane has no row for the table, @runCzyWysylkaDwukierunkowa
            // stays 1. A missing activity date becomes GETDATE(), which is earlier than eleven
            // months ahead, so the date condition then holds.
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // Each check raises severity 16 and rolls back the whole statement, so one bad row
            // rejects the entire batch. The name-uniqueness test compares against the table as it
            // is before the insert, so two new rows with the same name in one statement are not
            // caught. The head-office block fires only when the station is not head office, the
            // table metadata allows sending but not two-way sending, and the station was last
            // active earlier than eleven months ahead of now. Rows whose ZHO_ID is null or not
            // positive get an ID from spPodajIDDlaTabeli, one call per row through the cursor.
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZHO_ZasobyHandloweOpisy_Insert
ON ZHO_ZasobyHandloweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHO_ZasobyHandloweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHO_ZasobyHandloweOpisy'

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
    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i, ZHO_ZasobyHandloweOpisy x WHERE i.ZHO_ID = x.ZHO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_ZHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola <H> Wskaźnik na nagłówek.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE LEN(i.ZHO_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i, ZHO_ZasobyHandloweOpisy x WHERE i.ZHO_Nazwa = x.ZHO_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZHO_ID FROM INSERTED i WHERE i.ZHO_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZHO_ZHNID FROM INSERTED i 
        WHERE ZHO_ZHNID IS NOT NULL AND ZHO_ZHNID NOT IN (SELECT ZHN_ID FROM ZHN_ZasobyHandloweNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZHN_ZasobyHandloweNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZHO_JEZID FROM INSERTED i 
        WHERE ZHO_JEZID IS NOT NULL AND ZHO_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'ZHO_ZasobyHandloweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZHO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZHO_ID FROM #ZHO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZHO_ZasobyHandloweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZHO_ZasobyHandloweOpisy with (ROWLOCK) (
       ZHO_ID, 
       ZHO_ZHNID, 
       ZHO_JEZID, 
       ZHO_Nazwa, 
       ZHO_Opis ) 
    SELECT
       @ustalony_id, 
       ZHO_ZHNID, 
       ZHO_JEZID, 
       ZHO_Nazwa, 
       ZHO_Opis 
    FROM #ZHO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZHO_ZasobyHandloweOpisy'

END
";
            // Only the five columns listed in the final INSERT are copied from INSERTED. A column
            // added to the table must also be added to that INSERT, or the value the caller
            // supplies for it is dropped. #ZHO_Dodane is a temporary table created inside the
            // trigger, so it goes away when the trigger finishes. The cursor is LOCAL, so another
            // firing of the trigger in a different session does not clash over the cursor name.
            return dbTrigger;
        }
    }
}
