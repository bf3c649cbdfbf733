/*
 * Each class builds a DBStoredObject holding one trigger's name, its trigger type and its CREATE
 * TRIGGER script as a verbatim string; no state is shared and every call returns a new object.
 * Delete triggers record removed IDs in URE_UsunieteRekordy and clear KMR_KomunikacjaRekordy rows
 * for them, while insert and update triggers only clear KMR rows for the IDs in Inserted. The two
 * INSTEAD OF triggers take over the statement: they check the session's application name and
 * workstation, refuse the change with a rollback when the rules fail, carry out the insert or
 * delete themselves, and finish by calling spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
   /// <summary>
   /// Builds the AFTER DELETE script for UPR_UrzadzeniaProgramowalne; the class holds no fields,
   /// and all of its output comes from CreateStoredObject.
   /// </summary>
   public class AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each class builds one DBStoredObject. _Name must equal the trigger name inside
            // _Text, and _Typ marks it as a TRIGGER.
            DBStoredObject sobj = new DBStoredObject();
            // The verbatim @ string keeps the SQL line breaks exactly as written, so the installed
            // trigger keeps the layout seen here.
            sobj._Name = @"AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The trigger text is an AFTER DELETE on UPR_UrzadzeniaProgramowalne. Removed IDs go
            // into URE_UsunieteRekordy with URE_CzyWyslane = 0 so they can be sent to other sites.
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The
            // KMR_KomunikacjaRekordy cleanup always runs, keyed by the short prefix 'UPR' rather
            // than the full table name.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_UPR_UrzadzeniaProgramowalne_Delete_Komunikacja 
    ON UPR_UrzadzeniaProgramowalne AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UPR_UrzadzeniaProgramowalne', 
        UPR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'UPR_UrzadzeniaProgramowalne' and URE_TabelaID = UPR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'UPR' AND KMR_TabelaID = UPR_ID

END
";
            // Example: deleting UPR rows 10 and 11 while URE already lists
            // ('UPR_UrzadzeniaProgramowalne', 10) inserts only ('UPR_UrzadzeniaProgramowalne', 11,
            // 0); the KMR rows ('UPR', 10) and ('UPR', 11) are both removed.
            return sobj;
        }
    }
  /// <summary>
  /// Builds the INSTEAD OF INSERT script that validates new UDM_UslugiDodatkoweMiedzynarodoweOpisy
  /// rows, assigns their IDs and inserts them itself.
  /// </summary>
  public class AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Insert
    {
        public static DBStoredObject CreateStoredObject()
        {
            // In the script, the site check comes after all row checks. It passes when no
            // workstation matches HOST_NAME() or no TAM_TabeleMetadane row exists for the table,
            // because @runCzyCentrala and @runCzyWysylkaDwukierunkowa then keep their default of
            // 1.
            DBStoredObject sobj = new DBStoredObject();
            // The empty-name check uses LEN, which ignores trailing spaces, so a name of only
            // spaces also has length 0 and is refused; a null name is caught one check earlier.
            sobj._Name = @"AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Insert";
            sobj._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT, so nothing reaches UDM_UslugiDodatkoweMiedzynarodoweOpisy unless
            // the cursor below re-inserts it. Sessions whose APP_NAME() is S4HSerwis, S4HSerwisApp
            // or SQLRemoting skip every check. The checks run in a fixed order: duplicate ID, then
            // null UDH, language, name and description, then an empty name, then the foreign keys.
            // The first failure raises severity 16, rolls back the whole statement and returns.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Insert
ON UDM_UslugiDodatkoweMiedzynarodoweOpisy
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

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
    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i, UDM_UslugiDodatkoweMiedzynarodoweOpisy x WHERE i.UDM_ID = x.UDM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola UDM_UDHID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_JEZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Język.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE LEN(i.UDM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.UDM_ID FROM INSERTED i WHERE i.UDM_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UDM_UDHID FROM INSERTED i 
        WHERE UDM_UDHID IS NOT NULL AND UDM_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.UDM_JEZID FROM INSERTED i 
        WHERE UDM_JEZID IS NOT NULL AND UDM_JEZID NOT IN (SELECT JEZ_ID FROM JEZ_Jezyki))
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
    WHERE TAM_TabelaNazwa = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #UDM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, UDM_ID FROM #UDM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'UDM_UslugiDodatkoweMiedzynarodoweOpisy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO UDM_UslugiDodatkoweMiedzynarodoweOpisy with (ROWLOCK) (
       UDM_ID, 
       UDM_UDHID, 
       UDM_JEZID, 
       UDM_Nazwa, 
       UDM_Opis ) 
    SELECT
       @ustalony_id, 
       UDM_UDHID, 
       UDM_JEZID, 
       UDM_Nazwa, 
       UDM_Opis 
    FROM #UDM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'UDM_UslugiDodatkoweMiedzynarodoweOpisy'

END
";
            // After the checks, each row of Inserted is numbered into #UDM_Dodane and fetched one
            // at a time. An ID that is null or not above zero gets a new one from
            // spPodajIDDlaTabeli, and a positive ID is kept. Example: inserting rows with UDM_ID 0
            // and 7 requests one new ID and stores 7 as given. Only the five columns named in the
            // INSERT are copied, so a new column must be added to both lists. spTZM_ZapiszZmiane
            // runs once, after the cursor is closed.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER DELETE script for TXS_TzrXSsp.
   /// </summary>
   public class AutoTrigger_TXS_TzrXSsp_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_TXS_TzrXSsp_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // Same deletion record and KMR cleanup as the other _Delete_Komunikacja triggers, for
            // TXS_TzrXSsp with the prefix 'TXS'.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_TXS_TzrXSsp_Delete_Komunikacja 
    ON TXS_TzrXSsp AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TXS_TzrXSsp', 
        TXS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TXS_TzrXSsp' and URE_TabelaID = TXS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TXS' AND KMR_TabelaID = TXS_ID

END
";
            // The URE row is skipped when one already exists for the same table name and ID,
            // whatever its URE_CzyWyslane value; the KMR cleanup runs either way.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER UPDATE script for TOR_TypyOtwarciaRachunku.
   /// </summary>
   public class AutoTrigger_TOR_TypyOtwarciaRachunku_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_TOR_TypyOtwarciaRachunku_Update_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // Updating TOR_TypyOtwarciaRachunku removes pending KMR_KomunikacjaRekordy for the
            // affected IDs, using the prefix 'TOR' and reading the new values from Inserted.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_TOR_TypyOtwarciaRachunku_Update_Komunikacja 
    ON TOR_TypyOtwarciaRachunku AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TOR' AND KMR_TabelaID = TOR_ID

END
";
            // Any UPDATE fires the trigger, even one that changes no value, and every affected row
            // loses its KMR rows, because the join compares only IDs.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER INSERT script for TOR_TypyOtwarciaRachunku.
   /// </summary>
   public class AutoTrigger_TOR_TypyOtwarciaRachunku_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_TOR_TypyOtwarciaRachunku_Insert_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The insert counterpart of the TOR update trigger. It drops any KMR rows already
            // keyed to the new IDs.
            sobj._Text = @"CREATE TRIGGER AutoTrigger_TOR_TypyOtwarciaRachunku_Insert_Komunikacja 
    ON TOR_TypyOtwarciaRachunku AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TOR' AND KMR_TabelaID = TOR_ID

END
";
            // When no KMR row carries one of the new IDs, the DELETE matches nothing and the
            // insert is unaffected.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the INSTEAD OF DELETE script for TNP_TabeleNazwyPrzyjazne, which logs each removed row
   /// before deleting.
   /// </summary>
   public class AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete";
            sobj._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF DELETE, so the final DELETE statement is the only thing that removes
            // TNP_TabeleNazwyPrzyjazne rows. The head-office check and defaults match the UDM
            // insert trigger. It must stay before the logging so that a refused delete writes no
            // log entries.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete
ON TNP_TabeleNazwyPrzyjazne
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TNP_TabeleNazwyPrzyjazne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TNP_TabeleNazwyPrzyjazne'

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
    WHERE TAM_TabelaNazwa = 'TNP_TabeleNazwyPrzyjazne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT TNP_ID, TNP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'TNP_TabeleNazwyPrzyjazne',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM TNP_TabeleNazwyPrzyjazne WHERE TNP_ID IN (SELECT d.TNP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'TNP_TabeleNazwyPrzyjazne'

END
";
            // Logging runs only for sessions outside the three listed application names, with one
            // spLOG_ZapiszAuto call per deleted row, keyed by TNP_ID and described with TNP_Nazwa.
            // The operator and workstation IDs come from the workstation lookup, so when no
            // workstation matches HOST_NAME(), @runOPRID and @runSTAID stay null. The final DELETE
            // then removes exactly the IDs in Deleted, for service sessions too, and
            // spTZM_ZapiszZmiane runs once.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER DELETE script for TAR_Taryfy.
   /// </summary>
   public class AutoTrigger_TAR_Taryfy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_TAR_Taryfy_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The deletion record and KMR cleanup for TAR_Taryfy, with the prefix 'TAR'.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_TAR_Taryfy_Delete_Komunikacja 
    ON TAR_Taryfy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TAR_Taryfy', 
        TAR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TAR_Taryfy' and URE_TabelaID = TAR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TAR' AND KMR_TabelaID = TAR_ID

END
";
            // Deleting several TAR rows in one statement writes one URE row for each ID not yet
            // recorded, in a single set-based INSERT.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER UPDATE script for SZL_SchematyZywieniaLinijki.
   /// </summary>
   public class AutoTrigger_SZL_SchematyZywieniaLinijki_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_SZL_SchematyZywieniaLinijki_Update_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // Updating SZL_SchematyZywieniaLinijki clears pending KMR rows with the prefix 'SZL'
            // for the updated IDs.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_SZL_SchematyZywieniaLinijki_Update_Komunikacja 
    ON SZL_SchematyZywieniaLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SZL' AND KMR_TabelaID = SZL_ID

END
";
            // The join reads SZL_ID from Inserted, so the KMR rows cleared are those keyed by each
            // row's ID after the update.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER INSERT script for SZL_SchematyZywieniaLinijki.
   /// </summary>
   public class AutoTrigger_SZL_SchematyZywieniaLinijki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_SZL_SchematyZywieniaLinijki_Insert_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The insert counterpart of the SZL update trigger, with the same prefix and the same
            // join on Inserted.
            sobj._Text = @"CREATE TRIGGER AutoTrigger_SZL_SchematyZywieniaLinijki_Insert_Komunikacja 
    ON SZL_SchematyZywieniaLinijki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SZL' AND KMR_TabelaID = SZL_ID

END
";
            // The script has no leading line break, unlike the update variant; the trigger it
            // creates is the same either way.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER DELETE script for SXK_SspXKat.
   /// </summary>
   public class AutoTrigger_SXK_SspXKat_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_SXK_SspXKat_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The deletion record and KMR cleanup for SXK_SspXKat, with the prefix 'SXK'.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_SXK_SspXKat_Delete_Komunikacja 
    ON SXK_SspXKat AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXK_SspXKat', 
        SXK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXK_SspXKat' and URE_TabelaID = SXK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXK' AND KMR_TabelaID = SXK_ID

END
";
            // URE receives the full table name 'SXK_SspXKat', while KMR is matched on the
            // three-letter prefix, so each key must be kept in its own form.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER INSERT script for SUS_StronyUstawienia.
   /// </summary>
   public class AutoTrigger_SUS_StronyUstawienia_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_SUS_StronyUstawienia_Insert_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // Only inserts into SUS_StronyUstawienia clear KMR rows with the prefix 'SUS'. This
            // group has no update or delete trigger for that table.
            sobj._Text = @"
CREATE TRIGGER AutoTrigger_SUS_StronyUstawienia_Insert_Komunikacja 
    ON SUS_StronyUstawienia AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SUS' AND KMR_TabelaID = SUS_ID

END
";
            // Rows inserted with IDs that already have KMR rows lose those rows; inserts with new
            // IDs leave KMR untouched.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER DELETE script for STY_Strony.
   /// </summary>
   public class AutoTrigger_STY_Strony_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_STY_Strony_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The deletion record and KMR cleanup for dbo.STY_Strony, with the prefix 'STY'. The
            // text has no leading newline, unlike most of the others.
            sobj._Text = @"CREATE TRIGGER AutoTrigger_STY_Strony_Delete_Komunikacja 
    ON dbo.STY_Strony AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'STY_Strony', 
        STY_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'STY_Strony' and URE_TabelaID = STY_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'STY' AND KMR_TabelaID = STY_ID

END
";
            // The ON clause names the table as dbo.STY_Strony, while URE stores the unqualified
            // 'STY_Strony' and KMR stores 'STY', so each lookup has to use its own form.
            return sobj;
        }
    }
   /// <summary>
   /// Builds the AFTER DELETE script for STT_StronyTlumaczenia.
   /// </summary>
   public class AutoTrigger_STT_StronyTlumaczenia_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject sobj = new DBStoredObject();
            sobj._Name = @"AutoTrigger_STT_StronyTlumaczenia_Delete_Komunikacja";
            sobj._Typ = DBStoredObjectTypes.TR;
            // The deletion record and KMR cleanup for dbo.STT_StronyTlumaczenia, with the prefix
            // 'STT'.
            sobj._Text = @"CREATE TRIGGER AutoTrigger_STT_StronyTlumaczenia_Delete_Komunikacja 
    ON dbo.STT_StronyTlumaczenia AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'STT_StronyTlumaczenia', 
        STT_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'STT_StronyTlumaczenia' and URE_TabelaID = STT_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'STT' AND KMR_TabelaID = STT_ID

END
";
            // Example: deleting STT row 3 twice, once after it is inserted again with the same ID,
            // leaves a single URE row, because the NOT EXISTS test finds the first one.
            return sobj;
        }
    }
}
