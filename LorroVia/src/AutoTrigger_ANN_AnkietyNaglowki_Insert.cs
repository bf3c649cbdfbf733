/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ANN_AnkietyNaglowki as a DBStoredObject
 * that carries its name, type TR and SQL text. The trigger first validates the inserted rows and
 * runs a branch-office check. Sessions whose app name is ZALTARENSerwis, ZALTARENSerwisApp or
 * SQLRemoting skip both steps. Every session then inserts the rows one at a time, assigning IDs
 * where needed, and finally calls spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds only the static factory, and nothing in the class keeps state between calls.
    /// </summary>
    public class AutoTrigger_ANN_AnkietyNaglowki_Insert
    {
        /// <summary>
        /// Each call creates a new DBStoredObject, so a caller that changes the result does not
        /// affect later calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var result = new DBStoredObject();
            // This name matches the trigger name in the CREATE TRIGGER statement of the text
            // below, so keep the two in step when renaming.
            result._Name = "AutoTrigger_ANN_AnkietyNaglowki_Insert";
            result._Typ = DBStoredObjectTypes.TR;
            // For non-service sessions the checks run in this order: an ANN_ID already in the
            // table, a null ANN_Nazwa, a name with LEN below 1, a name already present, a null
            // ANN_Opis, and an ANN_LOKID missing from LOK_Lokale. LEN ignores trailing spaces, so
            // a name of only spaces counts as empty, while a null ANN_LOKID passes. Any failure
            // raises severity 16 and rolls back. The branch check starts from head-office
            // defaults, so with no matching workstation row the insert goes ahead. In the cursor
            // loop an ANN_ID of null, 0 or -5 gets a new ID from spPodajIDDlaTabeli, while 57
            // stays 57.
            result._Text = @"
CREATE TRIGGER AutoTrigger_ANN_AnkietyNaglowki_Insert
ON ANN_AnkietyNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANN_AnkietyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANN_AnkietyNaglowki'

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
    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i, ANN_AnkietyNaglowki x WHERE i.ANN_ID = x.ANN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE LEN(i.ANN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i, ANN_AnkietyNaglowki x WHERE i.ANN_Nazwa = x.ANN_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ANN_ID FROM INSERTED i WHERE i.ANN_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Tekst nagłówka.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ANN_LOKID FROM INSERTED i 
        WHERE ANN_LOKID IS NOT NULL AND ANN_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'ANN_AnkietyNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr BIGINT 
SELECT *, ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza INTO #Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT ANN_ID, NrWiersza FROM #Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @id, @nr
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ANN_AnkietyNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ANN_AnkietyNaglowki with (ROWLOCK) (
       ANN_ID, 
       ANN_Nazwa, 
       ANN_Opis, 
       ANN_CzyZablokowana, 
       ANN_CzyWysylacPoWymeldowaniu, 
       ANN_CzyPokazywacKlientowi, 
       ANN_LOKID ) 
    SELECT
       @ustalony_id, 
       ANN_Nazwa, 
       ANN_Opis, 
       ANN_CzyZablokowana, 
       ANN_CzyWysylacPoWymeldowaniu, 
       ANN_CzyPokazywacKlientowi, 
       ANN_LOKID 
    FROM #Dodane 
    WHERE NrWiersza = @nr

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
DROP TABLE #Dodane

exec dbo.spTZM_ZapiszZmiane 'ANN_AnkietyNaglowki'

END
";

            // Nothing here runs the SQL. The returned object only carries the trigger definition
            // for whatever code creates it in the database.
            return result;
        }
    }
}
