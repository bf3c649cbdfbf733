/*
 * Produces the definition of a SQL Server INSTEAD OF INSERT trigger for the CEN_Cenniki table,
 * packed into a DBStoredObject with its name, its trigger type and its full CREATE TRIGGER text.
 * The trigger first refuses rows whose ID, number or symbol already exists, whose number, symbol
 * or name is missing or empty, or whose currency is not in WAL_Waluty. It then may refuse the
 * insert at a non-central station. After that it copies INSERTED into a numbered temp table and
 * walks it with a cursor, giving each row its key, inserting it and writing a log entry. Finally
 * it records the table change once for the whole statement.
 */
using TortaDor;
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Holds no fields and serves only as a home for the static factory below.
    /// </summary>
    public class AutoTrigger_CEN_Cenniki_Insert
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call, so callers can change the result without
        /// touching another caller's copy. The trigger text is a fixed string: nothing in it
        /// depends on arguments or on state in this program, only on the database and session in
        /// which the trigger later fires.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only the three members set below are filled here, and the object is handed back
            // without further setup.
            DBStoredObject dbObj = new DBStoredObject();
            // This name equals the one in the CREATE TRIGGER line of the text. When renaming,
            // change both so they keep naming the same database object.
            dbObj._Name = "AutoTrigger_CEN_Cenniki_Insert";
            // TR marks the object as a trigger. Because the text defines an INSTEAD OF trigger,
            // the original INSERT never reaches the table: rows arrive only through the insert
            // inside the cursor loop, and SQL Server does not fire the same INSTEAD OF trigger
            // again for that inner insert. Columns outside the ten listed there take their table
            // defaults.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip all
            // validation, the head-office check and logging. The rows are still inserted and the
            // change is still recorded by spTZM_ZapiszZmiane. Any failed check raises error 16 and
            // rolls back the whole statement. The duplicate checks compare only against existing
            // rows, not against other rows in the same INSERTED batch. The head-office block needs
            // all of these: station not central, one-way sending, table deletable, data sent, and
            // last activity before now plus 11 months. If no station row matches HOST_NAME(), the
            // defaults keep central = 1 and the block never fires. A row whose CEN_ID is null or
            // not positive gets its key from spPodajIDDlaTabeli; any other CEN_ID is kept as
            // given. Each row is matched back by its number in a numbered copy of INSERTED, so it
            // is inserted once, under its own ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_CEN_Cenniki_Insert
ON CEN_Cenniki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'CEN_Cenniki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'CEN_Cenniki'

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
    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i, CEN_Cenniki x WHERE i.CEN_ID = x.CEN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i, CEN_Cenniki x WHERE i.CEN_Nr = x.CEN_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID from inserted i where len(i.CEN_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i, CEN_Cenniki x WHERE i.CEN_Skrot = x.CEN_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE i.CEN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.CEN_ID FROM INSERTED i WHERE LEN(i.CEN_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.CEN_WALID FROM INSERTED i 
        WHERE CEN_WALID IS NOT NULL AND CEN_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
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
    WHERE TAM_TabelaNazwa = 'CEN_Cenniki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #CEN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, CEN_ID FROM #CEN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'CEN_Cenniki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO CEN_Cenniki with (ROWLOCK) (
       CEN_ID, 
       CEN_Nr, 
       CEN_Skrot, 
       CEN_Nazwa, 
       CEN_Opis, 
       CEN_CzyZablokowany, 
       CEN_CzyUproszczony, 
       CEN_WALID, 
       CEN_MaksymalnaIloscWielkosci, 
       CEN_CzyZastrzezony ) 
    SELECT
       @ustalony_id, 
       CEN_Nr, 
       CEN_Skrot, 
       CEN_Nazwa, 
       CEN_Opis, 
       CEN_CzyZablokowany, 
       CEN_CzyUproszczony, 
       CEN_WALID, 
       CEN_MaksymalnaIloscWielkosci, 
       CEN_CzyZastrzezony 
    FROM #CEN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = CEN_Nazwa
        FROM #CEN_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'CEN_Cenniki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'CEN_Cenniki'

END
";
            // When the returned text runs, the station lookup takes the most recently active
            // station row for HOST_NAME(). A null activity date becomes GETDATE(), which is always
            // before now plus 11 months, so that condition holds. A missing TAM_TabeleMetadane row
            // leaves two-way sending at 1, so the head-office block stays closed. The log entry
            // holds the name cut to 100 characters. An empty INSERTED passes every row check, yet
            // the head-office block can still refuse it; otherwise the loop ends at once and
            // spTZM_ZapiszZmiane still runs.
            return dbObj;
        }
    }
}
