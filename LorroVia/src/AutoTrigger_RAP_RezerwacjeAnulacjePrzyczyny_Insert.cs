/*
 * Produces the definition of an INSTEAD OF INSERT trigger on RAP_RezerwacjeAnulacjePrzyczyny as a
 * DBStoredObject that holds the trigger's name, type and T-SQL text. Inside the trigger,
 * validation runs only for sessions whose APP_NAME() is not S4HSerwis, S4HSerwisApp or
 * SQLRemoting. For those sessions, an ID already in the table, a missing or empty Nazwa, or a
 * branch-only write each raises an error, rolls back the whole transaction and returns. All
 * sessions then go through the same cursor loop, which inserts the incoming rows one at a time.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for RAP_RezerwacjeAnulacjePrzyczyny. Only the ID and
    /// Nazwa columns are copied into the table.
    /// </summary>
    public class AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert
    {
        /// <summary>
        /// Each call builds a new object and sets _Name, _Typ and _Text on it. In the trigger, the
        /// branch-only rule looks up the workstation whose STA_NazwaKomputera equals HOST_NAME()
        /// and takes the most recently active match. It blocks the insert when that workstation's
        /// sales point is not head office and TAM_TabeleMetadane marks the table as one-way,
        /// deletable and sendable, with the activity date before GETDATE() plus 11 months. If no
        /// STA or TAM row matches, the preset values (head office 1, two-way 1) keep the rule off.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh instance per call means callers never share one object.
            DBStoredObject dbObj = new DBStoredObject();

            // This string matches the name in the CREATE TRIGGER statement below, so keep the two
            // in step when renaming.
            dbObj._Name = "AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert";
            // TR is the type value paired with this CREATE TRIGGER text. The duplicate-ID check
            // compares INSERTED only with rows already stored. Incoming rows are numbered by
            // ROW_NUMBER() in no set order, so two new rows both with ID 0 get numbers 1 and 2.
            // Each fetch then inserts exactly one of them, and each gets its own generated ID.
            dbObj._Typ = DBStoredObjectTypes.TR;

            // Nazwa is rejected when null or when LEN is below 1. LEN ignores trailing spaces, so
            // a name of only spaces is rejected as empty too. There are no parent links to check.
            // Non-positive or null IDs get a generated ID from spPodajIDDlaTabeli. At the end
            // spTZM_ZapiszZmiane records that the table changed.
            dbObj._Text =
"\r\n" +
@"CREATE TRIGGER AutoTrigger_RAP_RezerwacjeAnulacjePrzyczyny_Insert
ON RAP_RezerwacjeAnulacjePrzyczyny
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RAP_RezerwacjeAnulacjePrzyczyny'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RAP_RezerwacjeAnulacjePrzyczyny'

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
    IF EXISTS (SELECT i.RAP_ID FROM INSERTED i, RAP_RezerwacjeAnulacjePrzyczyny x WHERE i.RAP_ID = x.RAP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAP_ID FROM INSERTED i WHERE i.RAP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RAP_ID FROM INSERTED i WHERE LEN(i.RAP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'RAP_RezerwacjeAnulacjePrzyczyny' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RAP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RAP_ID FROM #RAP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RAP_RezerwacjeAnulacjePrzyczyny', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RAP_RezerwacjeAnulacjePrzyczyny with (ROWLOCK) (
       RAP_ID, 
       RAP_Nazwa ) 
    SELECT
       @ustalony_id, 
       RAP_Nazwa 
    FROM #RAP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RAP_RezerwacjeAnulacjePrzyczyny'

END
";
            // No SQL runs here. The caller receives the text and decides when to execute it.
            return dbObj;
        }
    }
}
