/*
 * Defines seven factory classes, each building a DBStoredObject of type TR that holds the T-SQL
 * text of one SQL Server trigger on the RMN, RML, PXR, PWM, PSK or PRZ tables. Each static
 * CreateStoredObject call returns a new object whose _Name equals the trigger name in its CREATE
 * TRIGGER text. The classes share no state, so they can be called in any order. The RMN, PWM and
 * PRZ triggers share one pattern. Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp or
 * SQLRemoting skip the checks. Other sessions are tested against workstation and table metadata
 * before the trigger makes the change itself and calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia {
    /// <summary>
    /// INSTEAD OF DELETE trigger on RMN_RaportyMakraNaglowki. Because it replaces the delete, rows
    /// are removed only by its own DELETE near the end of the text, and only when no earlier check
    /// has rolled back.
    /// </summary>
    public class AutoTrigger_RMN_RaportyMakraNaglowki_Delete {
        /// <summary>
        /// Only sets the three fields and returns the object; the SQL text is neither run nor
        /// parsed here, and every factory below has the same shape.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RMN_RaportyMakraNaglowki_Delete";
            // The flags start at values for which the reject test fails (CzyCentrala 1,
            // WysylkaDwukierunkowa 1). If no STA_Stanowiska row matches HOST_NAME(), or no
            // TAM_TabeleMetadane row names the table, SELECT TOP 1 assigns nothing and the delete
            // goes ahead. @runCzyBylaZmianaIstotnychPol is set to 1 and never reassigned.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Example: a workstation whose view row has VSSP_CzyCentrala 0, and a metadata row
            // with bidirectional 0, nieusuwalna 0 and wysylac 1, triggers the 'tylko w centrali'
            // error and rollback. Next, any RML_RaportyMakraLinijki row pointing at a deleted
            // header aborts the whole multi-row delete. If the delete survives, each deleted
            // header is logged through spLOG_ZapiszAuto, with RMN_ID as the key and the operator
            // and workstation IDs read earlier.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_RMN_RaportyMakraNaglowki_Delete
ON RMN_RaportyMakraNaglowki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RMN_RaportyMakraNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RMN_RaportyMakraNaglowki'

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
    WHERE TAM_TabelaNazwa = 'RMN_RaportyMakraNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_RML_RaportyMakraLinijki_RMN_RaportyMakraNaglowki RML_RaportyMakraLinijki.RML_RMNID -> RMN_ID
    IF EXISTS (SELECT x.RML_RMNID FROM RML_RaportyMakraLinijki x JOIN DELETED d ON x.RML_RMNID = d.RMN_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'RMN' AND KMR_TabelaID IN 
            (SELECT x.RML_RMNID FROM RML_RaportyMakraLinijki x JOIN DELETED d ON x.RML_RMNID = d.RMN_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RML_RaportyMakraLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT RMN_ID, RMN_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'RMN_RaportyMakraNaglowki',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM RMN_RaportyMakraNaglowki WHERE RMN_ID IN (SELECT d.RMN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RMN_RaportyMakraNaglowki'

END
";
            // Service sessions skip both the checks and the log, yet their rows are still deleted
            // and spTZM_ZapiszZmiane is still called.
            return dbObj;
        }
    }

    /// <summary>
    /// AFTER UPDATE trigger on RML_RaportyMakraLinijki. For each updated row it removes
    /// KMR_KomunikacjaRekordy entries whose KMR_TabelaNazwa is 'RML' and whose KMR_TabelaID equals
    /// that row's RML_ID.
    /// </summary>
    public class AutoTrigger_RML_RaportyMakraLinijki_Update_Komunikacja {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_RML_RaportyMakraLinijki_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // There is no application-name test, so the removal runs for every session; an update
            // touching zero rows deletes nothing, since Inserted is then empty.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_RML_RaportyMakraLinijki_Update_Komunikacja 
    ON RML_RaportyMakraLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RML' AND KMR_TabelaID = RML_ID

END
";
            return dbObj;
        }
    }

    /// <summary>
    /// AFTER UPDATE trigger on PXR_PodXRop that clears KMR_KomunikacjaRekordy entries keyed 'PXR'
    /// whose KMR_TabelaID matches an updated PXR_ID.
    /// </summary>
    public class AutoTrigger_PXR_PodXRop_Update_Komunikacja {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PXR_PodXRop_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_PXR_PodXRop_Update_Komunikacja 
    ON PXR_PodXRop AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXR' AND KMR_TabelaID = PXR_ID

END
";
            return dbObj;
        }
    }

    /// <summary>
    /// AFTER INSERT counterpart of the PXR update trigger, with the same join on Inserted.
    /// </summary>
    public class AutoTrigger_PXR_PodXRop_Insert_Komunikacja {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PXR_PodXRop_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Inserted here holds the new rows, so any 'PXR' entry that already carries a newly
            // added PXR_ID is removed when the row is inserted.
            dbObj._Text =
@"CREATE TRIGGER AutoTrigger_PXR_PodXRop_Insert_Komunikacja 
    ON PXR_PodXRop AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PXR' AND KMR_TabelaID = PXR_ID

END
";
            return dbObj;
        }
    }

    /// <summary>
    /// INSTEAD OF INSERT trigger on PWM_PrzedzialyWiekoweMiedzynarodoweOpisy. It validates the
    /// whole batch, then inserts the rows itself one at a time through a cursor.
    /// </summary>
    public class AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert {
        /// <summary>
        /// For non-service sessions the checks run in this order: ID already in the table, NULL
        /// PWM_KPWID, NULL PWM_JEZID, NULL PWM_Nazwa, empty name, unknown KPW_ID, unknown JEZ_ID,
        /// then the central-office test. The first failure rolls back the entire statement, so one
        /// bad row rejects every row.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // LEN ignores trailing spaces, so a name made only of spaces fails the empty-name
            // check just like an empty string.
            DBStoredObject dbObj = new DBStoredObject();
            // ROW_NUMBER over no real order still gives each INSERTED row a distinct number, even
            // when several rows share PWM_ID 0 or NULL and could not be told apart by ID. Example:
            // rows with IDs 0, 0 and 57 get numbers 1 to 3. Each zero row gets its own ID from
            // spPodajIDDlaTabeli, and the third row stays at 57.
            dbObj._Name = "AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert";
            // The insert loop and spTZM_ZapiszZmiane run for all sessions, service ones included,
            // which skip only the validation. #PWM_Dodane is a local temporary table, dropped when
            // the trigger ends.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Rows arrive with an ID of zero, a negative ID or NULL are given a new ID by
            // spPodajIDDlaTabeli; positive IDs are kept. Each row is matched back by its number in
            // a numbered copy of INSERTED, so it is inserted once, under its own ID.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_PWM_PrzedzialyWiekoweMiedzynarodoweOpisy_Insert
ON PWM_PrzedzialyWiekoweMiedzynarodoweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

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
    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i, PWM_PrzedzialyWiekoweMiedzynarodoweOpisy x WHERE i.PWM_ID = x.PWM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_KPWID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PWM_KPWID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PWM_JEZID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE i.PWM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola PWM_Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PWM_ID FROM INSERTED i WHERE LEN(i.PWM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PWM_KPWID FROM INSERTED i 
        WHERE PWM_KPWID IS NOT NULL AND PWM_KPWID NOT IN (SELECT KPW_ID FROM KPW_KontrahenciPrzedzialyWiekowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KPW_KontrahenciPrzedzialyWiekowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PWM_JEZID FROM INSERTED i 
        WHERE PWM_JEZID IS NOT NULL AND PWM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PWM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PWM_ID FROM #PWM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PWM_PrzedzialyWiekoweMiedzynarodoweOpisy with (ROWLOCK) (
       PWM_ID, 
       PWM_KPWID, 
       PWM_JEZID, 
       PWM_Nazwa ) 
    SELECT
       @ustalony_id, 
       PWM_KPWID, 
       PWM_JEZID, 
       PWM_Nazwa 
    FROM #PWM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PWM_PrzedzialyWiekoweMiedzynarodoweOpisy'

END
";
            return dbObj;
        }
    }

    /// <summary>
    /// INSTEAD OF DELETE trigger on PSK_PrintSpoolerKodowanieZnakow that blocks deletion. A
    /// non-service session gets the 'Zakaz usuwania' error and its transaction is rolled back.
    /// </summary>
    public class AutoTrigger_PSK_PrintSpoolerKodowanieZnakow_Delete {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PSK_PrintSpoolerKodowanieZnakow_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The text contains no DELETE, so for the three service application names the trigger
            // simply ends. Because it replaces the delete, the rows stay in place and no error is
            // raised.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_PSK_PrintSpoolerKodowanieZnakow_Delete
ON PSK_PrintSpoolerKodowanieZnakow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PSK_PrintSpoolerKodowanieZnakow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PSK_PrintSpoolerKodowanieZnakow'

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik 
  RAISERROR(@komunikat, 16, 1)
  ROLLBACK TRAN
  RETURN
  END
END
";
            return dbObj;
        }
    }

    /// <summary>
    /// INSTEAD OF DELETE trigger on PRZ_Przyciski. It uses the same workstation and metadata test
    /// as the RMN trigger, but has no child-table check and no per-row log.
    /// </summary>
    public class AutoTrigger_PRZ_Przyciski_Delete {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PRZ_Przyciski_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // If the test passes, or the session is a service one, the trigger deletes the DELETED
            // rows by PRZ_ID and then calls spTZM_ZapiszZmiane. A rollback skips both, leaving
            // every row in place.
            dbObj._Text =
@"
CREATE TRIGGER AutoTrigger_PRZ_Przyciski_Delete
ON PRZ_Przyciski
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRZ_Przyciski'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRZ_Przyciski'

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
    WHERE TAM_TabelaNazwa = 'PRZ_Przyciski' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM PRZ_Przyciski WHERE PRZ_ID IN (SELECT d.PRZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PRZ_Przyciski'

END
";
            return dbObj;
        }
    }
}
