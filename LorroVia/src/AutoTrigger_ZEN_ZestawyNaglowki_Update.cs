/*
 * Builds the definition of a SQL Server INSTEAD OF UPDATE trigger for ZEN_ZestawyNaglowki as a
 * name, a type value and T-SQL text, and returns it without running anything. Inside the script,
 * checks that cover the whole statement run on INSERTED first. Then the workstation row for
 * HOST_NAME() and the table's TAM_TabeleMetadane row fill the run variables. A cursor walks
 * INSERTED, compares each row with its stored version, applies the head-office restriction, writes
 * the row back and logs it. After the loop, spTZM_ZapiszZmiane is called once for the statement,
 * whatever the application name.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for ZEN_ZestawyNaglowki. It validates the new values,
    /// blocks branch edits, rewrites each row and logs it.
    /// </summary>
    public class AutoTrigger_ZEN_ZestawyNaglowki_Update
    {
        /// <summary>
        /// Each call builds and returns a new object with only _Name, _Typ and _Text set. In the
        /// script, UPDATE(column) is true whenever the column appears in the SET list, even if the
        /// value does not change, so SET ZEN_Skrot = ZEN_Skrot still runs the empty check. LEN
        /// ignores trailing spaces, so a Skrot of three spaces gives LEN 0 and is refused. Each
        /// refusal raises severity 16, rolls back the caller's whole transaction and returns, so
        /// nothing after it in the trigger runs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The head-office refusal needs six terms to hold at once: a non-head-office
            // workstation, one-way sending, a deletable table, a detected change, data sending
            // switched on, and an activity date earlier than eleven months from now. Through
            // isnull, a null activity date becomes the current time, so that term holds. If no
            // workstation row matches HOST_NAME(), the assigning SELECT sets nothing.
            // @runCzyCentrala then stays 1 and no row is refused, while @runOPRID and @runSTAID
            // stay NULL for the log call. A missing metadata row likewise keeps two-way sending at
            // 1.
            DBStoredObject dbObj = new DBStoredObject();
            // The name matches the trigger that the script text creates. In the row comparison,
            // the other value columns are already rejected when null in INSERTED, which is why
            // only ZEN_Opis spells out the null cases. For example, when Opis goes from NULL to
            // 'x', the <> test is unknown, but the second null test sets the flag.
            dbObj._Name = @"AutoTrigger_ZEN_ZestawyNaglowki_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Changing the key is forbidden, because rows are written back by matching on ZEN_ID.
            // The null checks apply to every updated row, but the empty-string and ART_ID
            // existence checks run only when that column is in the SET list.
            // @runCzyBylaZmianaIstotnychPol starts at 0 and is set to 1 when any column differs
            // from the stored value. It is never reset, so once one row differs, the head-office
            // check also applies to every later row in the same statement. A change to or from
            // NULL also counts as a change. The check sits inside the cursor loop, so rows
            // updated before a refused row are undone by the ROLLBACK. The log message joins
            // ZEN_Nazwa, which the null check ensures is present. The service application names
            // skip validation, the branch check and logging, but still write the rows.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_ZEN_ZestawyNaglowki_Update
ON ZEN_ZestawyNaglowki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZEN_ZestawyNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZEN_ZestawyNaglowki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (ZEN_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZEN_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZEN_ID from inserted i where len(i.ZEN_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZEN_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE LEN(i.ZEN_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa artykułu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_DataModyfikacji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Data modyfikacji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZEN_ID FROM INSERTED i WHERE i.ZEN_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZEN_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ZEN_ARTID FROM INSERTED i 
            WHERE ZEN_ARTID IS NOT NULL AND ZEN_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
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
    WHERE TAM_TabelaNazwa = 'ZEN_ZestawyNaglowki' 

END 

DECLARE 
    @ZEN_ID int, 
    @ZEN_Skrot nchar(10), 
    @ZEN_Nazwa nvarchar(50), 
    @ZEN_ARTID int, 
    @ZEN_DataModyfikacji smalldatetime, 
    @ZEN_Opis nvarchar(1000), 
    @ZEN_CzyDomyslny bit 

DECLARE 
    @ZEN_ID_old int, 
    @ZEN_Skrot_old nchar(10), 
    @ZEN_Nazwa_old nvarchar(50), 
    @ZEN_ARTID_old int, 
    @ZEN_DataModyfikacji_old smalldatetime, 
    @ZEN_Opis_old nvarchar(1000), 
    @ZEN_CzyDomyslny_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZEN_ID, 
    ZEN_Skrot, 
    ZEN_Nazwa, 
    ZEN_ARTID, 
    ZEN_DataModyfikacji, 
    ZEN_Opis, 
    ZEN_CzyDomyslny FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZEN_ID, 
       @ZEN_Skrot, 
       @ZEN_Nazwa, 
       @ZEN_ARTID, 
       @ZEN_DataModyfikacji, 
       @ZEN_Opis, 
       @ZEN_CzyDomyslny 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZEN_ID_old = ZEN_ID , 
            @ZEN_Skrot_old = ZEN_Skrot , 
            @ZEN_Nazwa_old = ZEN_Nazwa , 
            @ZEN_ARTID_old = ZEN_ARTID , 
            @ZEN_DataModyfikacji_old = ZEN_DataModyfikacji , 
            @ZEN_Opis_old = ZEN_Opis , 
            @ZEN_CzyDomyslny_old = ZEN_CzyDomyslny  
        FROM ZEN_ZestawyNaglowki
        WHERE ZEN_ID = @ZEN_ID

        if (
            @ZEN_ID <> @ZEN_ID_old or 
            @ZEN_Skrot <> @ZEN_Skrot_old or 
            @ZEN_Nazwa <> @ZEN_Nazwa_old or 
            @ZEN_ARTID <> @ZEN_ARTID_old or 
            @ZEN_DataModyfikacji <> @ZEN_DataModyfikacji_old or 
            (@ZEN_Opis <> @ZEN_Opis_old or (@ZEN_Opis is null and @ZEN_Opis_old is not null) or (@ZEN_Opis is not null and @ZEN_Opis_old is null)) or 
            @ZEN_CzyDomyslny <> @ZEN_CzyDomyslny_old 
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
    UPDATE ZEN_ZestawyNaglowki with (ROWLOCK) SET 
       ZEN_ID = @ZEN_ID, 
       ZEN_Skrot = @ZEN_Skrot, 
       ZEN_Nazwa = @ZEN_Nazwa, 
       ZEN_ARTID = @ZEN_ARTID, 
       ZEN_DataModyfikacji = @ZEN_DataModyfikacji, 
       ZEN_Opis = @ZEN_Opis, 
       ZEN_CzyDomyslny = @ZEN_CzyDomyslny 
    WHERE ZEN_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZEN_ID FROM DELETED) ELSE @ZEN_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZEN_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZEN_ID,
            @LOG_Tabela = 'ZEN_ZestawyNaglowki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZEN_ZestawyNaglowki'

END
";
            // The write-back matches the old key from DELETED when the statement touched exactly
            // one row. That way, an update from a service application that changes ZEN_ID still
            // finds its row; with several rows, it matches on the value fetched from INSERTED. SQL
            // Server does not fire an INSTEAD OF trigger again for statements it issues against
            // its own table, so the UPDATE inside the loop writes directly. The cursor is LOCAL,
            // so it is released when the trigger ends, even if a RETURN skips DEALLOCATE.
            return dbObj;
        }
    }
}
