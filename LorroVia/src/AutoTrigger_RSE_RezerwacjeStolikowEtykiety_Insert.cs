/*
 * Builds the definition of an INSTEAD OF INSERT trigger on RSE_RezerwacjeStolikowEtykiety and
 * returns it as a DBStoredObject with _Name, _Typ and _Text set here. Because the trigger replaces
 * the insert, rows reach the table only through the INSERT inside its cursor loop. For sessions
 * whose APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger first validates
 * every incoming row, then checks the workstation and table metadata, and only then inserts and
 * logs row by row. It ends by calling spTZM_ZapiszZmiane once per statement with the table name,
 * after all rows are in.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The class holds no state, and each call of its static method returns a new object.
    /// </summary>
    public class AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert
    {
        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure: ID already in the
        /// table, Nr null, Nr below zero, Nr already used, Skrot null, Skrot empty, Skrot already
        /// used, Nazwa null, Nazwa empty, Nazwa already used, Kolor null. Each failure raises a
        /// severity 16 error, rolls back the whole transaction and returns, so no row of the
        /// statement is inserted. The duplicate checks compare incoming rows with rows already
        /// stored, and LEN ignores trailing spaces, so a Skrot or Nazwa made only of spaces counts
        /// as empty.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            // _Name repeats the name in the CREATE TRIGGER statement of _Text, so keep the two the
            // same when renaming.
            dbStoredObject._Name = "AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert";
            // Before inserting, the trigger reads the most recently active workstation whose
            // STA_NazwaKomputera equals HOST_NAME(), with a null activity date read as now, and
            // the TAM_TabeleMetadane row for this table. The insert is refused only when
            // VSSP_CzyCentrala is 0, TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is
            // 0, TAM_CzyWysylacDane is 1 and the activity date is earlier than eleven months from
            // now. Example: a station with CzyCentrala 0, metadata 0, 0, 1 and last activity
            // yesterday is refused. With no matching station or metadata row the defaults 1, 1, 0,
            // 1 stay and the insert goes on.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // A null or non-positive RSE_ID takes a new id from spPodajIDDlaTabeli, while a
            // positive id is kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. The log entry takes the Nazwa
            // of one of the matched rows. Service sessions skip the log and leave @runOPRID and
            // @runSTAID unset.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RSE_RezerwacjeStolikowEtykiety_Insert
ON RSE_RezerwacjeStolikowEtykiety
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RSE_RezerwacjeStolikowEtykiety'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RSE_RezerwacjeStolikowEtykiety'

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
    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i, RSE_RezerwacjeStolikowEtykiety x WHERE i.RSE_ID = x.RSE_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE i.RSE_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE i.RSE_Nr< 0)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i, RSE_RezerwacjeStolikowEtykiety x WHERE i.RSE_Nr = x.RSE_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE i.RSE_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID from inserted i where len(i.RSE_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i, RSE_RezerwacjeStolikowEtykiety x WHERE i.RSE_Skrot = x.RSE_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE i.RSE_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE LEN(i.RSE_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i, RSE_RezerwacjeStolikowEtykiety x WHERE i.RSE_Nazwa = x.RSE_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RSE_ID FROM INSERTED i WHERE i.RSE_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RSE_Kolor.'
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
    WHERE TAM_TabelaNazwa = 'RSE_RezerwacjeStolikowEtykiety' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RSE_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RSE_ID FROM #RSE_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RSE_RezerwacjeStolikowEtykiety', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RSE_RezerwacjeStolikowEtykiety with (ROWLOCK) (
       RSE_ID, 
       RSE_Nr, 
       RSE_Skrot, 
       RSE_Nazwa, 
       RSE_Kolor ) 
    SELECT
       @ustalony_id, 
       RSE_Nr, 
       RSE_Skrot, 
       RSE_Nazwa, 
       RSE_Kolor 
    FROM #RSE_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = RSE_Nazwa
        FROM #RSE_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'RSE_RezerwacjeStolikowEtykiety',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RSE_RezerwacjeStolikowEtykiety'

END
";

            // The caller gets the filled object. In the trigger, each log entry passes @runOPRID
            // and @runSTAID from the station lookup, LOTID 2 and LOPID 1, and the row's final ID
            // as its key, so a row with RSE_ID 0 is logged under the new ID.
            return dbStoredObject;
        }
    }
}
