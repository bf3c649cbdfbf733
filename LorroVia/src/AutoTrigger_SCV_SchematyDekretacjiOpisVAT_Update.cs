/*
 * Produces the name, type value and CREATE TRIGGER text of an INSTEAD OF UPDATE trigger on
 * SCV_SchematyDekretacjiOpisVAT. For ordinary callers the trigger runs statement-wide checks on
 * INSERTED: the key column, required fields and the existence of referenced rows. It then reads
 * this station's head-office flag and the table's TAM metadata. A cursor walks INSERTED row by
 * row, compares each row with the stored one, may refuse the change outside head office, writes
 * the row back and logs it through spLOG_ZapiszAuto. spTZM_ZapiszZmiane runs once at the end for
 * every caller.
 */
namespace LorroVia
{
    using TortaDor;
    
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for SCV_SchematyDekretacjiOpisVAT. Calls whose
    /// APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and the log entry, so
    /// rows coming in from site exchange are written as sent. Every other caller is checked first,
    /// and one failing row rolls back the whole statement.
    /// </summary>
    public class AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Update
    {
        /// <summary>
        /// The trigger body goes into _Text as one verbatim string, so any double quote inside the
        /// T-SQL must be written twice. Keep the CREATE TRIGGER name the same as _Name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        { 
            // IF UPDATE(col) is true whenever the column appears in the SET list, even when the
            // new value equals the old one, so any statement that sets SCV_ID is refused for
            // ordinary callers. SCV_Nazwa, SCV_DORID and SCV_OpisVAT must be non-NULL on every
            // row, whatever the statement set. The empty-name test and the four reference checks
            // run only when their column is in the SET list, and NULL passes the reference checks.
            // LEN ignores trailing spaces, so a name made only of spaces counts as empty.
            DBStoredObject storedObject = new DBStoredObject();
            // In an INSTEAD OF trigger the table still holds the old values until this row's
            // UPDATE runs, so the SELECT by @SCV_ID reads the stored row before the write. The
            // write's WHERE uses DELETED's SCV_ID when the statement touched exactly one row, and
            // the new @SCV_ID otherwise. A single-row service update of SCV_ID 5 to 9 therefore
            // rewrites row 5, but in a multi-row statement each row is found by its new ID. A
            // refusal on a later row also rolls back the rows the loop already wrote.
            storedObject._Name = "AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Update";
            // Service callers skip the station and TAM lookups, so the run flags keep their
            // defaults, but the cursor does not consult those flags for these callers. When no
            // STA_Stanowiska row matches HOST_NAME(), @runCzyCentrala stays 1, so the head-office
            // refusal never fires, and @runOPRID and @runSTAID reach spLOG_ZapiszAuto as NULL. A
            // NULL activity date counts as the current time, which always falls before the limit
            // eleven months ahead. Each log text is built from the row's new SCV_Nazwa, so one
            // entry is written per row.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // The head-office block needs every condition at once: not head office, not two-way
            // exchange, table not marked undeletable, exchange enabled, and at least one column
            // changed. In the cursor the changed-column flag is never reset, so once one row sets
            // it, every later row in the same statement is judged as changed. A change to or from
            // NULL also counts as a change.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SCV_SchematyDekretacjiOpisVAT_Update
ON SCV_SchematyDekretacjiOpisVAT
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCV_SchematyDekretacjiOpisVAT'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCV_SchematyDekretacjiOpisVAT'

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
    IF UPDATE (SCV_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SCV_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE LEN(i.SCV_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_DORID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dokument do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCV_ID FROM INSERTED i WHERE i.SCV_OpisVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis VAT do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SCV_DORID)
    BEGIN
        IF EXISTS(SELECT i.SCV_DORID FROM INSERTED i 
            WHERE SCV_DORID IS NOT NULL AND SCV_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCV_MAGID)
    BEGIN
        IF EXISTS(SELECT i.SCV_MAGID FROM INSERTED i 
            WHERE SCV_MAGID IS NOT NULL AND SCV_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCV_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SCV_SSPID FROM INSERTED i 
            WHERE SCV_SSPID IS NOT NULL AND SCV_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCV_KATID)
    BEGIN
        IF EXISTS(SELECT i.SCV_KATID FROM INSERTED i 
            WHERE SCV_KATID IS NOT NULL AND SCV_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCV_TWKID)
    BEGIN
        IF EXISTS(SELECT i.SCV_TWKID FROM INSERTED i 
            WHERE SCV_TWKID IS NOT NULL AND SCV_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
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
    WHERE TAM_TabelaNazwa = 'SCV_SchematyDekretacjiOpisVAT' 

END 

DECLARE 
    @SCV_ID int, 
    @SCV_Nazwa nvarchar(50), 
    @SCV_DORID tinyint, 
    @SCV_MAGID int, 
    @SCV_SSPID int, 
    @SCV_KATID int, 
    @SCV_TWKID tinyint, 
    @SCV_OpisVAT nvarchar(50) 

DECLARE 
    @SCV_ID_old int, 
    @SCV_Nazwa_old nvarchar(50), 
    @SCV_DORID_old tinyint, 
    @SCV_MAGID_old int, 
    @SCV_SSPID_old int, 
    @SCV_KATID_old int, 
    @SCV_TWKID_old tinyint, 
    @SCV_OpisVAT_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SCV_ID, 
    SCV_Nazwa, 
    SCV_DORID, 
    SCV_MAGID, 
    SCV_SSPID, 
    SCV_KATID, 
    SCV_TWKID, 
    SCV_OpisVAT FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SCV_ID, 
       @SCV_Nazwa, 
       @SCV_DORID, 
       @SCV_MAGID, 
       @SCV_SSPID, 
       @SCV_KATID, 
       @SCV_TWKID, 
       @SCV_OpisVAT 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SCV_ID_old = SCV_ID , 
            @SCV_Nazwa_old = SCV_Nazwa , 
            @SCV_DORID_old = SCV_DORID , 
            @SCV_MAGID_old = SCV_MAGID , 
            @SCV_SSPID_old = SCV_SSPID , 
            @SCV_KATID_old = SCV_KATID , 
            @SCV_TWKID_old = SCV_TWKID , 
            @SCV_OpisVAT_old = SCV_OpisVAT  
        FROM SCV_SchematyDekretacjiOpisVAT
        WHERE SCV_ID = @SCV_ID

        if (
            @SCV_ID <> @SCV_ID_old or 
            @SCV_Nazwa <> @SCV_Nazwa_old or 
            @SCV_DORID <> @SCV_DORID_old or 
            (@SCV_MAGID <> @SCV_MAGID_old or (@SCV_MAGID is null and @SCV_MAGID_old is not null) or (@SCV_MAGID is not null and @SCV_MAGID_old is null)) or 
            (@SCV_SSPID <> @SCV_SSPID_old or (@SCV_SSPID is null and @SCV_SSPID_old is not null) or (@SCV_SSPID is not null and @SCV_SSPID_old is null)) or 
            (@SCV_KATID <> @SCV_KATID_old or (@SCV_KATID is null and @SCV_KATID_old is not null) or (@SCV_KATID is not null and @SCV_KATID_old is null)) or 
            (@SCV_TWKID <> @SCV_TWKID_old or (@SCV_TWKID is null and @SCV_TWKID_old is not null) or (@SCV_TWKID is not null and @SCV_TWKID_old is null)) or 
            @SCV_OpisVAT <> @SCV_OpisVAT_old 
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
    UPDATE SCV_SchematyDekretacjiOpisVAT with (ROWLOCK) SET 
       SCV_ID = @SCV_ID, 
       SCV_Nazwa = @SCV_Nazwa, 
       SCV_DORID = @SCV_DORID, 
       SCV_MAGID = @SCV_MAGID, 
       SCV_SSPID = @SCV_SSPID, 
       SCV_KATID = @SCV_KATID, 
       SCV_TWKID = @SCV_TWKID, 
       SCV_OpisVAT = @SCV_OpisVAT 
    WHERE SCV_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SCV_ID FROM DELETED) ELSE @SCV_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SCV_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SCV_ID,
            @LOG_Tabela = 'SCV_SchematyDekretacjiOpisVAT',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SCV_SchematyDekretacjiOpisVAT'

END
";
            // The caller gets only the name, the type and the text. Running the text against the
            // database is left to the caller.
            return storedObject;
        }
    }
}
