/*
 * Builds the definition of an INSTEAD OF INSERT trigger on UXK_UprXKat as a DBStoredObject,
 * filling in its name, type and SQL text in CreateStoredObject. The trigger first validates the
 * inserted rows, but only when APP_NAME() is not one of the three listed application names. It
 * then writes each row itself through a cursor over a numbered temp copy of INSERTED, allocating
 * IDs where needed, and finally calls dbo.spTZM_ZapiszZmiane for the table. The method only
 * assembles data; the SQL is not run here.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Class for creating the trigger AutoTrigger_UXK_UprXKat_Insert on UXK_UprXKat table
    /// </summary>
    public class AutoTrigger_UXK_UprXKat_Insert
    {
        /// <summary>
        /// Method for creating the trigger
        /// </summary>
        /// <returns>Trigger S4HdbObject class</returns>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is created on every call, so each caller gets its own instance with the
            // three fields set below.
            DBStoredObject dbStoredObject = new DBStoredObject();

            // This name must match the name in the CREATE TRIGGER statement of _Text, so change
            // both together when renaming.
            dbStoredObject._Name = "AutoTrigger_UXK_UprXKat_Insert";
            dbStoredObject._Typ = DBStoredObjectTypes.TR; 
            // When the application name is not one of the three listed, the whole batch is rolled
            // back with a severity 16 error at the first failing check: an ID already in the
            // table, a null UXK_UPRID or UXK_KATID, or a reference missing from
            // UPR_UrzadzeniaProgramowalne or KAT_Kategorie. It then rejects non-central
            // workstations found by HOST_NAME when the TAM_TabeleMetadane flags and activity date
            // meet the listed condition; with no matching workstation, @runCzyCentrala keeps its
            // default 1 and the insert passes. A row with UXK_ID null or 0 gets an ID from
            // spPodajIDDlaTabeli, while 57 stays 57.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_UXK_UprXKat_Insert
ON UXK_UprXKat
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXK_UprXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXK_UprXKat'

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
    IF EXISTS (SELECT i.UXK_ID FROM INSERTED i, UXK_UprXKat x WHERE i.UXK_ID = x.UXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXK_ID FROM INSERTED i WHERE i.UXK_UPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Urządzenie  programowalne.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UXK_ID FROM INSERTED i WHERE i.UXK_KATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kategoria.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXK_UPRID FROM INSERTED i 
        WHERE UXK_UPRID IS NOT NULL AND UXK_UPRID NOT IN (SELECT UPR_ID FROM UPR_UrzadzeniaProgramowalne))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UPR_UrzadzeniaProgramowalne.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UXK_KATID FROM INSERTED i 
        WHERE UXK_KATID IS NOT NULL AND UXK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'UXK_UprXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UXK_ID FROM #UXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UXK_UprXKat', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UXK_UprXKat with (ROWLOCK) (
       UXK_ID, 
       UXK_UPRID, 
       UXK_KATID ) 
    SELECT
       @ustalony_id, 
       UXK_UPRID, 
       UXK_KATID 
    FROM #UXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UXK_UprXKat'

END
";
            // The object is returned as built, and the trigger text is not executed by this
            // method.
            return dbStoredObject;
        }

    }
}
