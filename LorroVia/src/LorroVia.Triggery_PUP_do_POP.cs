/*
 * Builds six database triggers as DBStoredObject values, each holding the trigger name, the type
 * DBStoredObjectTypes.TR and the full CREATE TRIGGER script; nothing here runs SQL, so the caller
 * decides when to execute the text. Every class has one static CreateStoredObject that returns a
 * new object, so the classes share no state and can be called in any order. The AFTER triggers
 * keep the KMR_KomunikacjaRekordy and URE_UsunieteRekordy bookkeeping tables in step with inserts
 * and deletes. The two INSTEAD OF triggers on POS_Posilki and POP_PowodyPrzyjazduDoHotelu write
 * the rows themselves, validating and logging them unless APP_NAME() is one of three listed
 * application names. Both then call spTZM_ZapiszZmiane with the table name.
 */
using System.Linq;
using TortaDor;


namespace LorroVia
{
/// <summary>
/// After an insert into PUP_PulpityPowiazania, pending KMR_KomunikacjaRekordy rows tagged 'PUP'
/// with a newly inserted PUP_ID are deleted; this trigger writes nothing to URE_UsunieteRekordy.
/// </summary>
public class AutoTrigger_PUP_PulpityPowiazania_Insert_Komunikacja
{

    /// <summary>
    /// Each call fills and returns a new object, which the caller then owns; nothing is cached
    /// between calls, and the same holds for every CreateStoredObject below.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {

        DBStoredObject result = new DBStoredObject();
        
        // The _Name value repeats the name inside the CREATE TRIGGER statement in _Text, so
        // renaming a trigger means changing both strings.
        result._Name = "AutoTrigger_PUP_PulpityPowiazania_Insert_Komunikacja";
        result._Typ = DBStoredObjectTypes.TR;
        result._Text = @"CREATE TRIGGER AutoTrigger_PUP_PulpityPowiazania_Insert_Komunikacja 
    ON PUP_PulpityPowiazania AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUP' AND KMR_TabelaID = PUP_ID

END
";
      
        return result;
    }
}

/// <summary>
/// In this trigger the IF EXISTS has no BEGIN...END, so it guards only the INSERT; the KMR DELETE
/// always runs, and on an empty DELETED set its join simply matches no rows.
/// </summary>
public class AutoTrigger_PSS_PulpitySterowaniaSkroty_Delete_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {

        DBStoredObject result = new DBStoredObject();
        
        result._Name = "AutoTrigger_PSS_PulpitySterowaniaSkroty_Delete_Komunikacja";
        result._Typ = DBStoredObjectTypes.TR;
        // Only deleted IDs not already in URE_UsunieteRekordy are inserted, with
        // URE_CzyWyslane = 0. Pending KMR_KomunikacjaRekordy rows are
        // matched on the short prefix 'PSS', not the full table name used in URE.
        result._Text = @"
CREATE TRIGGER AutoTrigger_PSS_PulpitySterowaniaSkroty_Delete_Komunikacja 
    ON PSS_PulpitySterowaniaSkroty AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PSS_PulpitySterowaniaSkroty', 
        PSS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PSS_PulpitySterowaniaSkroty' and URE_TabelaID = PSS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PSS' AND KMR_TabelaID = PSS_ID

END
";
      
        return result;
    }
}

public class AutoTrigger_PPA_ProcesyProdukcyjneAsygnaty_Delete_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {

        DBStoredObject result = new DBStoredObject();
        
        result._Name = "AutoTrigger_PPA_ProcesyProdukcyjneAsygnaty_Delete_Komunikacja";
        result._Typ = DBStoredObjectTypes.TR;
        // Unlike the PSS and POP delete triggers, every deleted PPA_ID is inserted with no check
        // against rows already in URE_UsunieteRekordy, and KMR_KomunikacjaRekordy is left
        // untouched.
        result._Text = @"CREATE TRIGGER AutoTrigger_PPA_ProcesyProdukcyjneAsygnaty_Delete_Komunikacja 
    ON PPA_ProcesyProdukcyjneAsygnaty AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PPA_ProcesyProdukcyjneAsygnaty', 
        PPA_ID, 
        0 
    FROM Deleted 

END
";
      
        return result;
    }
}

/// <summary>
/// When APP_NAME() is one of the three listed names, the validation block and the per-row logging
/// are skipped, but the cursor loop still runs, so rows are inserted with the same ID assignment
/// and no checks or log entries.
/// </summary>
public class AutoTrigger_POS_Posilki_Insert
{

    public static DBStoredObject CreateStoredObject()
    {

        // For each inserted row, spLOG_ZapiszAuto receives the final ID as key, LOTID 2 and a text
        // built from POS_Nazwa. spTZM_ZapiszZmiane runs once per firing, after the cursor closes,
        // whatever the application name.
        DBStoredObject result = new DBStoredObject();
        
        result._Name = "AutoTrigger_POS_Posilki_Insert";
        // The central-only rule starts from defaults: SELECT TOP 1 assigns nothing when no
        // STA_Stanowiska row matches HOST_NAME(), so @runCzyCentrala stays 1 and the rule passes.
        // A missing TAM_TabeleMetadane row keeps two-way sending at 1, which also passes.
        // @runCzyBylaZmianaIstotnychPol is fixed at 1 for inserts. A NULL last-activity date
        // becomes getdate(), and the test requires that date to be earlier than eleven months from
        // now.
        result._Typ = DBStoredObjectTypes.TR;
        // The INSTEAD OF INSERT trigger replaces the insert, so no row reaches POS_Posilki unless
        // the cursor loop below writes it. The checks run only when APP_NAME() is not 'S4HSerwis',
        // 'S4HSerwisApp' or 'SQLRemoting'. Any failing check raises severity 16, rolls back the
        // whole statement and returns, so one bad row rejects the entire batch. The duplicate ID,
        // number and symbol checks compare against rows already in the table, not between rows of
        // the same INSERTED set. A POS_ID of NULL or at most 0 gets a new ID from
        // spPodajIDDlaTabeli; any positive ID is kept as given. Each row is matched back by its
        // number in a numbered copy of INSERTED, so it is inserted once, under its own ID.
        result._Text = @"
CREATE TRIGGER AutoTrigger_POS_Posilki_Insert
ON POS_Posilki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POS_Posilki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POS_Posilki'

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
    IF EXISTS (SELECT i.POS_ID FROM INSERTED i, POS_Posilki x WHERE i.POS_ID = x.POS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i, POS_Posilki x WHERE i.POS_Nr = x.POS_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE i.POS_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID from inserted i where len(i.POS_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i, POS_Posilki x WHERE i.POS_Skrot = x.POS_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POS_ID FROM INSERTED i WHERE LEN(i.POS_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'POS_Posilki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #POS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, POS_ID FROM #POS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'POS_Posilki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO POS_Posilki with (ROWLOCK) (
       POS_ID, 
       POS_Nr, 
       POS_Skrot, 
       POS_Nazwa, 
       POS_CzyDoWybraniaWHotelu, 
       POS_CzyZablokowany, 
       POS_GodzOd, 
       POS_GodzDo ) 
    SELECT
       @ustalony_id, 
       POS_Nr, 
       POS_Skrot, 
       POS_Nazwa, 
       POS_CzyDoWybraniaWHotelu, 
       POS_CzyZablokowany, 
       POS_GodzOd, 
       POS_GodzDo 
    FROM #POS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = POS_Nazwa
        FROM #POS_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'POS_Posilki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'POS_Posilki'

END
";
      
        return result;
    }
}

/// <summary>
/// For applications outside the listed three, UPDATE(POP_ID) tests the SET column list, not the
/// values, so any statement that names POP_ID is rejected even when the key stays the same. A NULL
/// POP_Nazwa is rejected whatever the SET list says. The empty-name and duplicate-name checks run
/// only when POP_Nazwa is set.
/// </summary>
public class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update
{

    public static DBStoredObject CreateStoredObject()
    {

        DBStoredObject result = new DBStoredObject();
        
        // The duplicate-name check compares INSERTED rows with rows of other IDs still holding
        // their old values, and not INSERTED rows with one another. Example: rows 1 'A'→'B' and 2
        // 'B'→'A' in one statement fail, because row 1 meets the stored 'B' of row 2.
        result._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update";
        // @runCzyBylaZmianaIstotnychPol starts at 0 here and becomes 1 in the cursor when a
        // fetched row's ID or name differs from the stored values. It is never reset, so once one
        // row changes, the central-only test applies to every later row. A comparison involving
        // NULL is not true and leaves the flag unchanged.
        result._Typ = DBStoredObjectTypes.TR;
        // The central-only test runs inside the loop after earlier rows were already updated, and
        // its ROLLBACK TRAN undoes those too. Example: if row 2 of three trips it, row 1's update
        // is rolled back. The WHERE clause takes the old key from DELETED when it holds exactly
        // one row, so a single-row key change made by a listed application still finds its row.
        // With several rows it matches on the new @POP_ID from INSERTED. Each row is logged with
        // LOTID 1 and its new name.
        result._Text = @"
CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Update
ON POP_PowodyPrzyjazduDoHotelu
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'POP_PowodyPrzyjazduDoHotelu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'POP_PowodyPrzyjazduDoHotelu'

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
    IF UPDATE (POP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.POP_ID FROM INSERTED i WHERE i.POP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (POP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.POP_ID FROM INSERTED i WHERE LEN(i.POP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.POP_ID FROM INSERTED i, POP_PowodyPrzyjazduDoHotelu x WHERE i.POP_Nazwa = x.POP_Nazwa and i.POP_ID <> x.POP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'POP_PowodyPrzyjazduDoHotelu' 

END 

DECLARE 
    @POP_ID int, 
    @POP_Nazwa nvarchar(50) 

DECLARE 
    @POP_ID_old int, 
    @POP_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    POP_ID, 
    POP_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @POP_ID, 
       @POP_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @POP_ID_old = POP_ID , 
            @POP_Nazwa_old = POP_Nazwa  
        FROM POP_PowodyPrzyjazduDoHotelu
        WHERE POP_ID = @POP_ID

        if (
            @POP_ID <> @POP_ID_old or 
            @POP_Nazwa <> @POP_Nazwa_old 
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
    UPDATE POP_PowodyPrzyjazduDoHotelu with (ROWLOCK) SET 
       POP_ID = @POP_ID, 
       POP_Nazwa = @POP_Nazwa 
    WHERE POP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT POP_ID FROM DELETED) ELSE @POP_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @POP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @POP_ID,
            @LOG_Tabela = 'POP_PowodyPrzyjazduDoHotelu',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'POP_PowodyPrzyjazduDoHotelu'

END
";
      
        return result;
    }
}

public class AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete_Komunikacja
{

    public static DBStoredObject CreateStoredObject()
    {

        DBStoredObject result = new DBStoredObject();
        
        // As in the PSS trigger, the IF EXISTS without BEGIN...END covers only the INSERT, so the
        // KMR DELETE runs on every firing. A multi-row delete adds one URE_UsunieteRekordy row for
        // each deleted ID that has none yet.
        result._Name = "AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete_Komunikacja";
        result._Typ = DBStoredObjectTypes.TR;
        // This works like the PSS delete trigger. Only deleted IDs not already in
        // URE_UsunieteRekordy are inserted. KMR entries are cleared under the short prefix 'POP'.
        result._Text = @"
CREATE TRIGGER AutoTrigger_POP_PowodyPrzyjazduDoHotelu_Delete_Komunikacja 
    ON POP_PowodyPrzyjazduDoHotelu AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'POP_PowodyPrzyjazduDoHotelu', 
        POP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'POP_PowodyPrzyjazduDoHotelu' and URE_TabelaID = POP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'POP' AND KMR_TabelaID = POP_ID

END
";
      
        return result;
    }
}


}
