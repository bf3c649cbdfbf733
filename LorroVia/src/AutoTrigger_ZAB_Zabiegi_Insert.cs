/*
 * Builds the definition of an INSTEAD OF INSERT trigger on ZAB_Zabiegi and returns it as a
 * DBStoredObject with a name, type and SQL text. The trigger first validates the whole batch and
 * may refuse it. It then walks the rows with a cursor, gives each row a final ID, inserts it, and
 * logs it for ordinary connections. Because the trigger replaces the insert, rows reach the table
 * only through its own INSERT. Any column left out of that column list takes its default or NULL.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZAB_Zabiegi_Insert
    {
        /// <summary>
        /// Each call builds a new object, and nothing here runs the SQL, so the trigger exists only
        /// once a caller executes _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();

            // _Name repeats the name used in CREATE TRIGGER inside _Text, so change both together.
            dbStoredObject._Name = "AutoTrigger_ZAB_Zabiegi_Insert";
            // In the trigger text, @runCzyBylaZmianaIstotnychPol is set to 1 and never changed, so
            // it never decides the head-office test. When no TAM_TabeleMetadane row names
            // ZAB_Zabiegi, the two-way flag keeps its default of 1 and the block cannot fire. A
            // station whose last activity is null is treated as active now, and now is earlier
            // than now plus eleven months, so the date part of the test holds for it.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Validation, the head-office check and logging are skipped for the ZALTARENSerwis,
            // ZALTARENSerwisApp and SQLRemoting connections, and their rows are inserted as given.
            // Duplicate checks only compare against existing rows, so two rows in the same batch
            // sharing Skrot or Nazwa both pass. Rows with ID null or <= 0 get a new ID from
            // spPodajIDDlaTabeli. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID. The workstation lookup matches
            // HOST_NAME() and takes the most recent activity; if no row matches, @runCzyCentrala
            // stays 1, which never blocks. The block applies only when metadata marks the table as
            // one-way, deletable and sent, and the activity date is earlier than eleven months
            // from now.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZAB_Zabiegi_Insert
ON ZAB_Zabiegi
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZAB_Zabiegi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZAB_Zabiegi'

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
    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i, ZAB_Zabiegi x WHERE i.ZAB_ID = x.ZAB_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Skrót.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID from inserted i where len(i.ZAB_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i, ZAB_Zabiegi x WHERE i.ZAB_Skrot = x.ZAB_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE i.ZAB_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i WHERE LEN(i.ZAB_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZAB_ID FROM INSERTED i, ZAB_Zabiegi x WHERE i.ZAB_Nazwa = x.ZAB_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAB_ARTID FROM INSERTED i 
        WHERE ZAB_ARTID IS NOT NULL AND ZAB_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAB_ARTIDTylkoZasob FROM INSERTED i 
        WHERE ZAB_ARTIDTylkoZasob IS NOT NULL AND ZAB_ARTIDTylkoZasob NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAB_ARTIDTylkoObsluga FROM INSERTED i 
        WHERE ZAB_ARTIDTylkoObsluga IS NOT NULL AND ZAB_ARTIDTylkoObsluga NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ZAB_KATID FROM INSERTED i 
        WHERE ZAB_KATID IS NOT NULL AND ZAB_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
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
    WHERE TAM_TabelaNazwa = 'ZAB_Zabiegi' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZAB_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZAB_ID FROM #ZAB_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZAB_Zabiegi', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZAB_Zabiegi with (ROWLOCK) (
       ZAB_ID, 
       ZAB_Skrot, 
       ZAB_Nazwa, 
       ZAB_Opis, 
       ZAB_ARTID, 
       ZAB_ARTIDTylkoZasob, 
       ZAB_ARTIDTylkoObsluga, 
       ZAB_KATID, 
       ZAB_CzyNiewiazacy, 
       ZAB_CzasTrwaniaMinut, 
       ZAB_CzyRozliczanyWgMinut, 
       ZAB_CzyZablokowany ) 
    SELECT
       @ustalony_id, 
       ZAB_Skrot, 
       ZAB_Nazwa, 
       ZAB_Opis, 
       ZAB_ARTID, 
       ZAB_ARTIDTylkoZasob, 
       ZAB_ARTIDTylkoObsluga, 
       ZAB_KATID, 
       ZAB_CzyNiewiazacy, 
       ZAB_CzasTrwaniaMinut, 
       ZAB_CzyRozliczanyWgMinut, 
       ZAB_CzyZablokowany 
    FROM #ZAB_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = ZAB_Nazwa
        FROM #ZAB_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'ZAB_Zabiegi',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ZAB_Zabiegi'

END
";

            // For ordinary connections, each row's log entry passes the station's operator and
            // station IDs, which stay NULL when no workstation matched, and uses the final ID as
            // key. @strObiekt is NVARCHAR(100), so a longer Nazwa is cut to 100 characters in the
            // log text. After the loop the cursor is closed and deallocated, and
            // spTZM_ZapiszZmiane runs once for 'ZAB_Zabiegi' on every path that reaches it. That
            // includes service connections and an empty INSERTED, where the checks find nothing
            // and the loop inserts no row. SET NOCOUNT ON keeps the per-row inserts from sending
            // row-count messages.
            return dbStoredObject;
        }
    }
}
