/*
 * Holds four generator classes, each returning a TortaDor.DBStoredObject whose text is a CREATE
 * TRIGGER script. The triggers are INSTEAD OF DELETE on AXD_ArtXKod and ANN_AnkietyNaglowki,
 * INSTEAD OF INSERT on ARO_ArtykulyOpakowania, and INSTEAD OF UPDATE on
 * AIZ_ArtykulyIndeksyZewnetrzne. Every script follows the same order: callers with one of three
 * listed APP_NAME() values skip the checks. Other callers have their rows validated and get a
 * lookup of the current station by HOST_NAME() and of the table's TAM_TabeleMetadane flags. Each
 * script then performs the real insert, update or delete itself and ends by calling
 * spTZM_ZapiszZmiane with its table name. The classes share no state.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for AXD_ArtXKod. It applies the branch-station check
    /// and then deletes by AXD_ID.
    /// </summary>
    public class AutoTrigger_AXD_ArtXKod_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            // When several stations share the host name, only the most recently active one
            // decides. When none match, @runCzyCentrala stays 1 and no refusal is possible. The
            // final DELETE removes all rows listed in DELETED in a single set-based statement,
            // after the single refusal check has passed.
            var t = new DBStoredObject();
            // _Name must equal the name in the CREATE TRIGGER text.
            t._Name = "AutoTrigger_AXD_ArtXKod_Delete";
            // Marks the text as a trigger definition rather than another kind of stored object.
            t._Typ = DBStoredObjectTypes.TR;
            // The trigger is INSTEAD OF DELETE, so the DELETE near the end of the script is what
            // actually removes the rows. If that DELETE is dropped, the statement succeeds but
            // nothing is deleted.
            t._Text = @"
CREATE TRIGGER AutoTrigger_AXD_ArtXKod_Delete
ON AXD_ArtXKod
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXD_ArtXKod'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXD_ArtXKod'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'AXD_ArtXKod' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM AXD_ArtXKod WHERE AXD_ID IN (SELECT d.AXD_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'AXD_ArtXKod'

END
";
            // A new object is returned on each call, so callers never share or mutate one
            // instance.
            return t;

        }
    }


    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for ARO_ArtykulyOpakowania. It validates the rows,
    /// applies the branch-station check and assigns keys.
    /// </summary>
    public class AutoTrigger_ARO_ArtykulyOpakowania_Insert
    {
        /// <summary>
        /// Rows whose ARO_ID is NULL, zero or negative get a key from spPodajIDDlaTabeli, while a
        /// positive ARO_ID is kept. For example, inserting two rows with ARO_ID 0 and 17 stores the
        /// first under the ID the procedure returns and the second under 17. The duplicate check
        /// compares the given IDs with stored rows only. It does not compare INSERTED rows with
        /// each other, and it does not check the IDs that the procedure assigns later.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // #ARO_Dodane numbers the INSERTED rows with ROW_NUMBER over an arbitrary order, so
            // each row gets a unique NrWiersza_Dodane even when several rows share ARO_ID 0 or
            // NULL. Each INSERT ... SELECT then copies exactly one row by that number; matching on
            // ARO_ID would copy every row sharing that value at once. The temporary table exists
            // only while the trigger runs.
            var t = new DBStoredObject();
            // _Name must equal the name in the CREATE TRIGGER text.
            t._Name = "AutoTrigger_ARO_ArtykulyOpakowania_Insert";
            // As in the delete triggers, @runCzyBylaZmianaIstotnychPol stays at 1 because a new
            // row has nothing to compare with. All checks and the branch-station refusal run
            // before the cursor opens, so a refused statement inserts nothing.
            // ARO_WielkoscOpakowania is copied as given, with no NULL or reference check.
            t._Typ = DBStoredObjectTypes.TR;
            // Duplicate, NULL and reference checks run before the station lookup. Bad rows are
            // therefore rejected with their specific message even at the central station.
            t._Text = @"
CREATE TRIGGER AutoTrigger_ARO_ArtykulyOpakowania_Insert
ON ARO_ArtykulyOpakowania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARO_ArtykulyOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARO_ArtykulyOpakowania'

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
    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i, ARO_ArtykulyOpakowania x WHERE i.ARO_ID = x.ARO_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARO_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_JEMID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARO_JEMID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ARO_ID FROM INSERTED i WHERE i.ARO_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola ARO_Zawartosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ARO_ARTID FROM INSERTED i 
        WHERE ARO_ARTID IS NOT NULL AND ARO_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ARO_JEMID FROM INSERTED i 
        WHERE ARO_JEMID IS NOT NULL AND ARO_JEMID NOT IN (SELECT JEM_ID FROM JEM_JednostkiMiary))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JEM_JednostkiMiary.'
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
    WHERE TAM_TabelaNazwa = 'ARO_ArtykulyOpakowania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ARO_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ARO_ID FROM #ARO_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ARO_ArtykulyOpakowania', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ARO_ArtykulyOpakowania with (ROWLOCK) (
       ARO_ID, 
       ARO_ARTID, 
       ARO_JEMID, 
       ARO_Zawartosc, 
       ARO_WielkoscOpakowania ) 
    SELECT
       @ustalony_id, 
       ARO_ARTID, 
       ARO_JEMID, 
       ARO_Zawartosc, 
       ARO_WielkoscOpakowania 
    FROM #ARO_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ARO_ArtykulyOpakowania'

END
";
            // Every trigger ends with spTZM_ZapiszZmiane for its table, which records that the
            // table changed.
            return t;

        }
    }


    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ANN_AnkietyNaglowki. It deletes the child lines,
    /// logs each removed header and then deletes the headers.
    /// </summary>
    public class AutoTrigger_ANN_AnkietyNaglowki_Delete
    {
        /// <summary>
        /// For callers outside the three exempt applications, a cursor over DELETED writes one
        /// spLOG_ZapiszAuto entry per header. Each entry uses ANN_ID as the key and a text naming
        /// ANN_Nazwa and the table. The operator and station IDs come from the earlier station
        /// lookup, so they are NULL when no STA_Stanowiska row matched HOST_NAME(). Logging happens
        /// after the child lines are gone and before the headers are deleted.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // If ANN_Nazwa is NULL, the concatenation that builds @strZapis yields NULL under SQL
            // Server's default CONCAT_NULL_YIELDS_NULL setting, so that log entry gets a NULL
            // text.
            var t = new DBStoredObject();
            // _Name must equal the name in the CREATE TRIGGER text.
            t._Name = "AutoTrigger_ANN_AnkietyNaglowki_Delete";
            // The station refusal is checked once for the whole statement, before any child line
            // is removed, so a refused delete leaves both ANL_AnkietyLinijki and
            // ANN_AnkietyNaglowki untouched. Exempt callers skip both that check and the
            // per-header logging, but still remove the child lines and the headers.
            t._Typ = DBStoredObjectTypes.TR;
            // Child ANL_AnkietyLinijki rows are deleted before their headers, so the ANL_ANNID
            // references never point at a missing header while the statement runs.
            t._Text = @"
CREATE TRIGGER AutoTrigger_ANN_AnkietyNaglowki_Delete
ON ANN_AnkietyNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ANN_AnkietyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ANN_AnkietyNaglowki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
-- FK_CD_ANL_AnkietyLinijki_ANN_AnkietyNaglowki ANL_AnkietyLinijki.ANL_ANNID -> ANN_ID
IF EXISTS (SELECT x.ANL_ANNID FROM ANL_AnkietyLinijki x JOIN DELETED d ON x.ANL_ANNID = d.ANN_ID)
    DELETE FROM ANL_AnkietyLinijki WHERE ANL_ANNID IN (SELECT d.ANN_ID FROM DELETED d)

IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ANN_ID, ANN_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'ANN_AnkietyNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ANN_AnkietyNaglowki WHERE ANN_ID IN (SELECT d.ANN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ANN_AnkietyNaglowki'

END
";
            // The change record is written after the header rows are deleted, at the end of the
            // trigger body.
            return t;

        }
    }


    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for AIZ_ArtykulyIndeksyZewnetrzne. It refuses key
    /// changes, checks values, and blocks branch stations only when a compared field changed.
    /// </summary>
    public class AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Update
    {
        /// <summary>
        /// Three NOT NULL checks, on AIZ_ARTID, AIZ_TypKodu and AIZ_Kod, scan every INSERTED row.
        /// The reference check against ART_Artykuly runs only when AIZ_ARTID is in the SET list.
        /// Because the compared columns must be non-NULL, plain &lt;&gt; works in the per-row
        /// comparison. For example, changing AIZ_Kod from 'A1' to 'A2' on a branch station that
        /// meets the flag conditions sets the flag and refuses the statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the cursor, the old values are read by @AIZ_ID. If no stored row has that ID,
            // the SELECT assigns nothing, so the _old variables keep the previous row's values, or
            // NULL on the first pass. The flag is never reset between rows, so after one changed
            // row every later row is judged as changed.
            var t = new DBStoredObject();
            // _Name must equal the name in the CREATE TRIGGER text.
            t._Name = "AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Update";
            // The write-back UPDATE targets the DELETED row's AIZ_ID when the statement touched
            // exactly one row, otherwise the INSERTED row's own AIZ_ID. With ROWLOCK, each pass
            // locks only the row it rewrites. A refusal inside the loop rolls back the whole
            // transaction, including rows already rewritten by earlier passes.
            t._Typ = DBStoredObjectTypes.TR;
            // @runCzyBylaZmianaIstotnychPol starts at 0 here, unlike the insert and delete
            // triggers. A branch station is refused only when at least one compared column
            // actually differs from the stored value.
            t._Text = @"
CREATE TRIGGER AutoTrigger_AIZ_ArtykulyIndeksyZewnetrzne_Update
ON AIZ_ArtykulyIndeksyZewnetrzne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AIZ_ArtykulyIndeksyZewnetrzne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AIZ_ArtykulyIndeksyZewnetrzne'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (AIZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_TypKodu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AIZ_ID FROM INSERTED i WHERE i.AIZ_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (AIZ_ARTID)
    BEGIN
        IF EXISTS(SELECT i.AIZ_ARTID FROM INSERTED i 
            WHERE AIZ_ARTID IS NOT NULL AND AIZ_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'AIZ_ArtykulyIndeksyZewnetrzne' 

END 

DECLARE 
    @AIZ_ID int, 
    @AIZ_ARTID int, 
    @AIZ_TypKodu tinyint, 
    @AIZ_Kod varchar(50) 

DECLARE 
    @AIZ_ID_old int, 
    @AIZ_ARTID_old int, 
    @AIZ_TypKodu_old tinyint, 
    @AIZ_Kod_old varchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    AIZ_ID, 
    AIZ_ARTID, 
    AIZ_TypKodu, 
    AIZ_Kod FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @AIZ_ID, 
       @AIZ_ARTID, 
       @AIZ_TypKodu, 
       @AIZ_Kod 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @AIZ_ID_old = AIZ_ID , 
            @AIZ_ARTID_old = AIZ_ARTID , 
            @AIZ_TypKodu_old = AIZ_TypKodu , 
            @AIZ_Kod_old = AIZ_Kod  
        FROM AIZ_ArtykulyIndeksyZewnetrzne
        WHERE AIZ_ID = @AIZ_ID

        if (
            @AIZ_ID <> @AIZ_ID_old or 
            @AIZ_ARTID <> @AIZ_ARTID_old or 
            @AIZ_TypKodu <> @AIZ_TypKodu_old or 
            @AIZ_Kod <> @AIZ_Kod_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE AIZ_ArtykulyIndeksyZewnetrzne with (ROWLOCK) SET 
       AIZ_ID = @AIZ_ID, 
       AIZ_ARTID = @AIZ_ARTID, 
       AIZ_TypKodu = @AIZ_TypKodu, 
       AIZ_Kod = @AIZ_Kod 
    WHERE AIZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT AIZ_ID FROM DELETED) ELSE @AIZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'AIZ_ArtykulyIndeksyZewnetrzne'

END
";
            // The change record is written once per statement, after the cursor has finished, not
            // once per row.
            return t;

        }
    }
}
