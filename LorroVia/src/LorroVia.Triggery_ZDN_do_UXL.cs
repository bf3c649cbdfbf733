/*
 * Builds the SQL text for six database triggers, each wrapped in a DBStoredObject by a static
 * factory that creates a fresh instance and sets only its name, type and CREATE TRIGGER text. The
 * AFTER DELETE and AFTER INSERT triggers keep two bookkeeping tables in step with their source
 * tables. Deleted IDs are queued in URE_UsunieteRekordy under the full table name, and matching
 * KMR_KomunikacjaRekordy rows, keyed by a three-letter prefix, are removed. The two INSTEAD OF
 * triggers take over the statement entirely. For ordinary client applications they validate the
 * rows and read the calling workstation and the table metadata. They then write rows one at a time
 * through a cursor, log each one through spLOG_ZapiszAuto, and finish with a single call to
 * spTZM_ZapiszZmiane. The factories share no state and can be called in any order.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds the definition of an AFTER INSERT trigger that clears pending exchange entries for
    /// diet names.
    /// </summary>
    public class AutoTrigger_ZDN_ZywienieDietyNazwy_Insert_Komunikacja
    {
        /// <summary>
        /// Builds a new descriptor on each call. Only the name, the type and the SQL text are set
        /// here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Every factory here follows the same three-field pattern. The instance is local, so a
            // change a caller makes to one returned descriptor never reaches the result of another
            // call.
            DBStoredObject dbs = new DBStoredObject();
            // The name must match the name in the CREATE TRIGGER text, because the object is
            // identified by this name.
            dbs._Name = @"AutoTrigger_ZDN_ZywienieDietyNazwy_Insert_Komunikacja";
            // TR is the type every factory here assigns, matching the CREATE TRIGGER text that
            // each one carries.
            dbs._Typ = DBStoredObjectTypes.TR;
            // After an insert, any pending exchange rows under prefix 'ZDN' whose ID equals a new
            // row's ID are dropped. This keeps stale entries from being tied to a reused ID.
            // Nothing is queued in URE here.
            dbs._Text = @"CREATE TRIGGER AutoTrigger_ZDN_ZywienieDietyNazwy_Insert_Komunikacja 
    ON ZDN_ZywienieDietyNazwy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZDN' AND KMR_TabelaID = ZDN_ID

END
";
            // Because the delete joins on Inserted, a multi-row insert clears the KMR rows of
            // every new ID in one statement. For example, inserting IDs 3 and 4 removes KMR rows
            // ('ZDN', 3) and ('ZDN', 4). An insert that affects no rows still fires the trigger
            // but deletes nothing.
            return dbs;
        }
        
    }

    /// <summary>
    /// Holds the definition of an AFTER DELETE trigger that queues deleted tasks for exchange and
    /// clears their pending entries.
    /// </summary>
    public class AutoTrigger_ZAD_Zadania_Delete_Komunikacja
    {
        /// <summary>
        /// Returns a fresh descriptor on each call with only the name, type and text set, like the
        /// other factories here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbs = new DBStoredObject();
            // Must match the trigger name in the text below.
            dbs._Name = @"AutoTrigger_ZAD_Zadania_Delete_Komunikacja";
            // Worked trace: tasks 5 and 7 are deleted while URE_UsunieteRekordy already holds
            // ('ZAD_Zadania', 5). Only ('ZAD_Zadania', 7, 0) is inserted, and then KMR rows
            // ('ZAD', 5) and ('ZAD', 7) are removed. The row already queued for 5 is left as it
            // was, including its sent flag.
            dbs._Typ = DBStoredObjectTypes.TR;
            // The deleted ID is queued in URE_UsunieteRekordy with the flag "not sent" (0), under
            // the full table name. Only deleted IDs not already in URE_UsunieteRekordy are
            // inserted.
            dbs._Text = @"
CREATE TRIGGER AutoTrigger_ZAD_Zadania_Delete_Komunikacja 
    ON ZAD_Zadania AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZAD_Zadania', 
        ZAD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZAD_Zadania' and URE_TabelaID = ZAD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZAD' AND KMR_TabelaID = ZAD_ID

END
";
            // The IF EXISTS has no BEGIN...END, so it governs only the INSERT. The KMR delete runs
            // on every firing, but with an empty Deleted set its join matches nothing. The two
            // keys differ: URE uses the full table name and KMR uses the prefix, so editing one
            // literal never changes how the other table is matched.
            return dbs;
        }
        
    }

    /// <summary>
    /// Holds the definition of an AFTER DELETE trigger for treatments, using the same
    /// queue-and-clear pattern.
    /// </summary>
    public class AutoTrigger_ZAB_Zabiegi_Delete_Komunikacja
    {
        /// <summary>
        /// Returns a fresh descriptor per call. The pattern is the same as the tasks trigger, with
        /// the ZAB table, column and prefix swapped in.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbs = new DBStoredObject();
            // This string has to equal the name after CREATE TRIGGER in the text, since the object
            // is identified by this name.
            dbs._Name = @"AutoTrigger_ZAB_Zabiegi_Delete_Komunikacja";
            // TR marks the descriptor as a trigger, as in every other factory here.
            dbs._Typ = DBStoredObjectTypes.TR;
            // Same rule as the tasks trigger. URE is keyed by 'ZAB_Zabiegi' and KMR by the prefix
            // 'ZAB'. Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            dbs._Text = @"
CREATE TRIGGER AutoTrigger_ZAB_Zabiegi_Delete_Komunikacja 
    ON ZAB_Zabiegi AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZAB_Zabiegi', 
        ZAB_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZAB_Zabiegi' and URE_TabelaID = ZAB_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZAB' AND KMR_TabelaID = ZAB_ID

END
";
            // Example: treatment 12 is deleted when URE_UsunieteRekordy already lists
            // ('ZAB_Zabiegi', 12). No row is added there, but KMR row ('ZAB', 12) is still
            // dropped.
            return dbs;
        }
        
    }

    /// <summary>
    /// Holds the definition of an INSTEAD OF UPDATE trigger that validates, guards branch edits,
    /// rewrites and audits display films.
    /// </summary>
    public class AutoTrigger_WYF_WyswietlaczeFilmy_Update
    {
        /// <summary>
        /// Returns a fresh descriptor whose text replaces every UPDATE on WYF_WyswietlaczeFilmy.
        /// Any change to the column list has to be mirrored in the variables, the cursor, the
        /// FETCH, the change comparison and the final UPDATE.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // For ordinary clients the checks run once over all of Inserted before any row is
            // written. The first failure raises a severity-16 error, rolls back the whole
            // transaction (including one the caller opened) and returns. IF UPDATE(WYF_ID) fails
            // whenever the key appears in the SET list, even if its value is unchanged. The
            // empty-name check and the WYR_WyswietlaczeReklam existence check run only when their
            // columns are in the SET list. LEN ignores trailing spaces, so a name of three spaces
            // counts as empty.
            DBStoredObject dbs = new DBStoredObject();
            // Must match the trigger name in the text below.
            dbs._Name = @"AutoTrigger_WYF_WyswietlaczeFilmy_Update";
            // The workstation is the most recently active STA_Stanowiska row whose computer name
            // equals HOST_NAME(). With no match the defaults stand (head office = 1), so the guard
            // cannot fire, and the operator and workstation IDs passed to the log stay NULL. The
            // guard blocks a row only when all of these hold: the workstation is not head office,
            // the metadata marks sending as one-way, the table as deletable and data as sent, a
            // compared field changed, and the last activity falls before eleven months from now.
            // Any past or present activity date meets that last condition.
            dbs._Typ = DBStoredObjectTypes.TR;
            // The whole statement is replaced by this trigger, so no row reaches the table unless
            // the loop near the end writes it back. Validation, the head-office check and the
            // audit entry are all skipped when APP_NAME() is S4HSerwis, S4HSerwisApp or
            // SQLRemoting. In that case every row is written back unchanged and only
            // spTZM_ZapiszZmiane runs.
            dbs._Text = @"
CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Update
ON WYF_WyswietlaczeFilmy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WYF_WyswietlaczeFilmy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WYF_WyswietlaczeFilmy'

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
    IF UPDATE (WYF_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_WYRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Wyświetlacz do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa pliku filmu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WYF_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE LEN(i.WYF_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzyPn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pn do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzyWt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wt do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzySr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Śr do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzyCz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cz do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzyPt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pt do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzySo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola So do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_CzyNd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nd do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WYF_ID FROM INSERTED i WHERE i.WYF_GodzinaWyswietlenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <T>Godzina do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WYF_WYRID)
    BEGIN
        IF EXISTS(SELECT i.WYF_WYRID FROM INSERTED i 
            WHERE WYF_WYRID IS NOT NULL AND WYF_WYRID NOT IN (SELECT WYR_ID FROM WYR_WyswietlaczeReklam))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WYR_WyswietlaczeReklam.'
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
    WHERE TAM_TabelaNazwa = 'WYF_WyswietlaczeFilmy' 

END 

DECLARE 
    @WYF_ID int, 
    @WYF_WYRID int, 
    @WYF_Nazwa nvarchar(50), 
    @WYF_CzyPn bit, 
    @WYF_CzyWt bit, 
    @WYF_CzySr bit, 
    @WYF_CzyCz bit, 
    @WYF_CzyPt bit, 
    @WYF_CzySo bit, 
    @WYF_CzyNd bit, 
    @WYF_GodzinaWyswietlenia smalldatetime, 
    @WYF_IloscMinutOdtwarzaniaWPetli smallint 

DECLARE 
    @WYF_ID_old int, 
    @WYF_WYRID_old int, 
    @WYF_Nazwa_old nvarchar(50), 
    @WYF_CzyPn_old bit, 
    @WYF_CzyWt_old bit, 
    @WYF_CzySr_old bit, 
    @WYF_CzyCz_old bit, 
    @WYF_CzyPt_old bit, 
    @WYF_CzySo_old bit, 
    @WYF_CzyNd_old bit, 
    @WYF_GodzinaWyswietlenia_old smalldatetime, 
    @WYF_IloscMinutOdtwarzaniaWPetli_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    WYF_ID, 
    WYF_WYRID, 
    WYF_Nazwa, 
    WYF_CzyPn, 
    WYF_CzyWt, 
    WYF_CzySr, 
    WYF_CzyCz, 
    WYF_CzyPt, 
    WYF_CzySo, 
    WYF_CzyNd, 
    WYF_GodzinaWyswietlenia, 
    WYF_IloscMinutOdtwarzaniaWPetli FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @WYF_ID, 
       @WYF_WYRID, 
       @WYF_Nazwa, 
       @WYF_CzyPn, 
       @WYF_CzyWt, 
       @WYF_CzySr, 
       @WYF_CzyCz, 
       @WYF_CzyPt, 
       @WYF_CzySo, 
       @WYF_CzyNd, 
       @WYF_GodzinaWyswietlenia, 
       @WYF_IloscMinutOdtwarzaniaWPetli 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @WYF_ID_old = WYF_ID , 
            @WYF_WYRID_old = WYF_WYRID , 
            @WYF_Nazwa_old = WYF_Nazwa , 
            @WYF_CzyPn_old = WYF_CzyPn , 
            @WYF_CzyWt_old = WYF_CzyWt , 
            @WYF_CzySr_old = WYF_CzySr , 
            @WYF_CzyCz_old = WYF_CzyCz , 
            @WYF_CzyPt_old = WYF_CzyPt , 
            @WYF_CzySo_old = WYF_CzySo , 
            @WYF_CzyNd_old = WYF_CzyNd , 
            @WYF_GodzinaWyswietlenia_old = WYF_GodzinaWyswietlenia , 
            @WYF_IloscMinutOdtwarzaniaWPetli_old = WYF_IloscMinutOdtwarzaniaWPetli  
        FROM WYF_WyswietlaczeFilmy
        WHERE WYF_ID = @WYF_ID

        if (
            @WYF_ID <> @WYF_ID_old or 
            @WYF_WYRID <> @WYF_WYRID_old or 
            @WYF_Nazwa <> @WYF_Nazwa_old or 
            @WYF_CzyPn <> @WYF_CzyPn_old or 
            @WYF_CzyWt <> @WYF_CzyWt_old or 
            @WYF_CzySr <> @WYF_CzySr_old or 
            @WYF_CzyCz <> @WYF_CzyCz_old or 
            @WYF_CzyPt <> @WYF_CzyPt_old or 
            @WYF_CzySo <> @WYF_CzySo_old or 
            @WYF_CzyNd <> @WYF_CzyNd_old or 
            @WYF_GodzinaWyswietlenia <> @WYF_GodzinaWyswietlenia_old or 
            (@WYF_IloscMinutOdtwarzaniaWPetli <> @WYF_IloscMinutOdtwarzaniaWPetli_old or (@WYF_IloscMinutOdtwarzaniaWPetli is null and @WYF_IloscMinutOdtwarzaniaWPetli_old is not null) or (@WYF_IloscMinutOdtwarzaniaWPetli is not null and @WYF_IloscMinutOdtwarzaniaWPetli_old is null)) 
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
    UPDATE WYF_WyswietlaczeFilmy with (ROWLOCK) SET 
       WYF_ID = @WYF_ID, 
       WYF_WYRID = @WYF_WYRID, 
       WYF_Nazwa = @WYF_Nazwa, 
       WYF_CzyPn = @WYF_CzyPn, 
       WYF_CzyWt = @WYF_CzyWt, 
       WYF_CzySr = @WYF_CzySr, 
       WYF_CzyCz = @WYF_CzyCz, 
       WYF_CzyPt = @WYF_CzyPt, 
       WYF_CzySo = @WYF_CzySo, 
       WYF_CzyNd = @WYF_CzyNd, 
       WYF_GodzinaWyswietlenia = @WYF_GodzinaWyswietlenia, 
       WYF_IloscMinutOdtwarzaniaWPetli = @WYF_IloscMinutOdtwarzaniaWPetli 
    WHERE WYF_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT WYF_ID FROM DELETED) ELSE @WYF_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @WYF_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @WYF_ID,
            @LOG_Tabela = 'WYF_WyswietlaczeFilmy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'WYF_WyswietlaczeFilmy'

END
";
            // Inside the loop the changed flag is set but never reset, so once one row differs,
            // every later row in the same statement also counts as changed. Only the loop-minutes
            // column gets explicit NULL handling: 5 to NULL counts as a change, while NULL to NULL
            // does not. The write-back targets the single Deleted ID when Deleted holds exactly
            // one row, and otherwise each row's own ID. The log passes @LOG_LOTID 1 and the new
            // name, which the earlier check keeps non-null. spTZM_ZapiszZmiane runs once after the
            // cursor, for every client.
            return dbs;
        }
        
    }

    /// <summary>
    /// Holds the definition of an INSTEAD OF INSERT trigger that validates currencies, assigns IDs,
    /// inserts them and audits the inserts.
    /// </summary>
    public class AutoTrigger_WAL_Waluty_Insert
    {
        /// <summary>
        /// Returns a fresh descriptor whose text replaces every INSERT into WAL_Waluty. The six
        /// columns listed in the final INSERT are the only ones copied from the incoming rows.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Incoming rows are copied into #WAL_Dodane with a ROW_NUMBER in arbitrary order, so
            // each row can be picked out even when several share the same WAL_ID. An ID that is
            // NULL, zero or negative is replaced by one from spPodajIDDlaTabeli, and a positive ID
            // is kept. Example: inserting rows with IDs 0, NULL and 15 produces two generated IDs
            // and keeps 15. SQL Server drops the temporary table when the trigger ends.
            DBStoredObject dbs = new DBStoredObject();
            // Must match the trigger name in the text below.
            dbs._Name = @"AutoTrigger_WAL_Waluty_Insert";
            // Unlike the update trigger, the changed flag starts at 1, so every insert counts as a
            // significant change. The head-office guard is checked once for the whole statement,
            // before any row is written. A failing guard rolls back the whole transaction, the
            // same as the validation failures.
            dbs._Typ = DBStoredObjectTypes.TR;
            // The insert is replaced by this trigger. For ordinary clients, the statement is
            // rejected if any incoming ID already exists, or if any symbol or name is NULL or
            // empty. It is also rejected if any symbol matches one already stored. Symbols are
            // compared only against stored rows, not between rows of the same batch.
            dbs._Text = @"
CREATE TRIGGER AutoTrigger_WAL_Waluty_Insert
ON WAL_Waluty
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAL_Waluty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAL_Waluty'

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
    IF EXISTS (SELECT i.WAL_ID FROM INSERTED i, WAL_Waluty x WHERE i.WAL_ID = x.WAL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAL_ID FROM INSERTED i WHERE i.WAL_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAL_ID from inserted i where len(i.WAL_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAL_ID FROM INSERTED i, WAL_Waluty x WHERE i.WAL_Skrot = x.WAL_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAL_ID FROM INSERTED i WHERE i.WAL_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAL_ID FROM INSERTED i WHERE LEN(i.WAL_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'WAL_Waluty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #WAL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, WAL_ID FROM #WAL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'WAL_Waluty', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO WAL_Waluty with (ROWLOCK) (
       WAL_ID, 
       WAL_Skrot, 
       WAL_Nazwa, 
       WAL_KursZaIloscJednostek, 
       WAL_MinimalnaJednostka, 
       WAL_SymbolBankowy ) 
    SELECT
       @ustalony_id, 
       WAL_Skrot, 
       WAL_Nazwa, 
       WAL_KursZaIloscJednostek, 
       WAL_MinimalnaJednostka, 
       WAL_SymbolBankowy 
    FROM #WAL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = WAL_Nazwa
        FROM #WAL_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'WAL_Waluty',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'WAL_Waluty'

END
";
            // For ordinary clients each inserted row gets its own log entry with @LOG_LOTID 2 and
            // the assigned ID as key. The entry is built from the row's name, which the validation
            // keeps non-null and non-empty. Clients named S4HSerwis, S4HSerwisApp or SQLRemoting
            // skip validation, the guard and logging. They still get ID assignment and the single
            // spTZM_ZapiszZmiane call after the cursor closes.
            return dbs;
        }
        
    }

    /// <summary>
    /// Holds the definition of an AFTER DELETE trigger for UXL_UdhXLok, using the queue-and-clear
    /// pattern.
    /// </summary>
    public class AutoTrigger_UXL_UdhXLok_Delete_Komunikacja
    {
        /// <summary>
        /// Returns a fresh descriptor per call with only the name, type and text set.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbs = new DBStoredObject();
            // Must match the trigger name in the text below.
            dbs._Name = @"AutoTrigger_UXL_UdhXLok_Delete_Komunikacja";
            // TR marks the descriptor as a trigger, matching the CREATE TRIGGER text it carries.
            dbs._Typ = DBStoredObjectTypes.TR;
            // Same pattern for UXL_UdhXLok. URE uses the full table name and KMR uses 'UXL'.
            dbs._Text = @"
CREATE TRIGGER AutoTrigger_UXL_UdhXLok_Delete_Komunikacja 
    ON UXL_UdhXLok AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UXL_UdhXLok', 
        UXL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'UXL_UdhXLok' and URE_TabelaID = UXL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'UXL' AND KMR_TabelaID = UXL_ID

END
";
            // Example: UXL_UdhXLok rows 1 and 2 are deleted, and neither is queued yet.
            // ('UXL_UdhXLok', 1, 0) and ('UXL_UdhXLok', 2, 0) are added to URE_UsunieteRekordy,
            // and KMR rows ('UXL', 1) and ('UXL', 2) are removed.
            return dbs;
        }
        
    }

}
