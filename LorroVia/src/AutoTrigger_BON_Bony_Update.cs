/*
 * Produces the deployable definition of an INSTEAD OF UPDATE trigger on BON_Bony.
 * CreateStoredObject sets the object's name, its trigger type and the full T-SQL body, then
 * returns it without touching the database. The body runs in a fixed order: statement-level checks
 * against INSERTED, then lookups of the current station and of the table's metadata, then a cursor
 * that compares each row with the stored one and writes it back. A single call to
 * spTZM_ZapiszZmiane comes last.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an INSTEAD OF UPDATE trigger on BON_Bony. The trigger rejects key
    /// changes, a null Kod or Typ, and links to missing rows. It blocks changes made outside head
    /// office, then writes each row back itself.
    /// </summary>
    public class AutoTrigger_BON_Bony_Update 
    {
        /// <summary>
        /// Returns a new trigger descriptor on every call. The T-SQL text goes to the server as
        /// written, so any change to the string changes the trigger itself.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are set. In the text, the write-back matches on the
            // DELETED key when the statement changed exactly one row, and on the INSERTED BON_ID
            // otherwise, so a one-row key change by a service session lands on the row found by
            // its old key. Service sessions also skip the station and metadata lookups, yet
            // spTZM_ZapiszZmiane still runs for them. It also runs for a statement that matched no
            // rows, because the cursor is simply empty.
            DBStoredObject toCreate = new DBStoredObject();
            // Must match the name in the CREATE TRIGGER line of the text; keep the two the same
            // when renaming.
            toCreate._Name = "AutoTrigger_BON_Bony_Update"; 
            // IF UPDATE(BON_ID) rejects a statement that lists the key in SET, even when the
            // values are unchanged. Null checks cover every INSERTED row, while link checks cover
            // only columns in the SET list. The first failed check raises a severity-16 error.
            // BON_ID, BON_Kod and BON_BTBID are compared with plain <>, and the other columns with
            // the NULL-aware form. The station row used is the one most recently active for
            // HOST_NAME(). A NULL activity date becomes GETDATE(), which, like any past date, is
            // below now plus 11 months. Without a TAM_TabeleMetadane row for BON_Bony, the two-way
            // default stays and the block cannot fire.
            toCreate._Typ = DBStoredObjectTypes.TR; 
            // Checks run only when APP_NAME() is not one of the three service names. Those
            // sessions skip validation and the head-office rule, but their rows are still written
            // back. Station settings start as head office with two-way sending. If no
            // STA_Stanowiska row matches HOST_NAME(), the later rule can never fire. A change to
            // any field, even if nothing else differs, sets the change flag for the whole
            // statement. A change to or from NULL also counts as a change. Any rejection rolls
            // back the whole caller transaction, not just one row. The block needs a non-head-
            // office station, one-way and deletable metadata, sending enabled and last activity
            // before now plus 11 months. Because the UPDATE rewrites every column from INSERTED, a
            // column added to the table must also be added to the cursor and the SET list, or its
            // new value is lost.
            toCreate._Text = @"
CREATE TRIGGER AutoTrigger_BON_Bony_Update
ON BON_Bony
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BON_Bony'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BON_Bony'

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
    IF UPDATE (BON_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BON_ID FROM INSERTED i WHERE i.BON_Kod IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kod do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BON_ID FROM INSERTED i WHERE i.BON_BTBID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BON_BTBID)
    BEGIN
        IF EXISTS(SELECT i.BON_BTBID FROM INSERTED i 
            WHERE BON_BTBID IS NOT NULL AND BON_BTBID NOT IN (SELECT BTB_ID FROM BTB_BonyTypyBonow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BTB_BonyTypyBonow.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BON_KONID)
    BEGIN
        IF EXISTS(SELECT i.BON_KONID FROM INSERTED i 
            WHERE BON_KONID IS NOT NULL AND BON_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BON_FRBID)
    BEGIN
        IF EXISTS(SELECT i.BON_FRBID FROM INSERTED i 
            WHERE BON_FRBID IS NOT NULL AND BON_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BON_FPLID)
    BEGIN
        IF EXISTS(SELECT i.BON_FPLID FROM INSERTED i 
            WHERE BON_FPLID IS NOT NULL AND BON_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BON_OPRID)
    BEGIN
        IF EXISTS(SELECT i.BON_OPRID FROM INSERTED i 
            WHERE BON_OPRID IS NOT NULL AND BON_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BON_STAID)
    BEGIN
        IF EXISTS(SELECT i.BON_STAID FROM INSERTED i 
            WHERE BON_STAID IS NOT NULL AND BON_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'BON_Bony' 

END 

DECLARE 
    @BON_ID int, 
    @BON_Kod nvarchar(50), 
    @BON_BTBID int, 
    @BON_KONID int, 
    @BON_FRBID int, 
    @BON_FPLID tinyint, 
    @BON_Wartosc decimal(9, 2), 
    @BON_DataWaznosci smalldatetime, 
    @BON_Opis nvarchar(1000), 
    @BON_CzasStworzenia smalldatetime, 
    @BON_OPRID int, 
    @BON_STAID int, 
    @BON_CzasWykorzystania smalldatetime, 
    @BON_DSRID bigint 

DECLARE 
    @BON_ID_old int, 
    @BON_Kod_old nvarchar(50), 
    @BON_BTBID_old int, 
    @BON_KONID_old int, 
    @BON_FRBID_old int, 
    @BON_FPLID_old tinyint, 
    @BON_Wartosc_old decimal(9, 2), 
    @BON_DataWaznosci_old smalldatetime, 
    @BON_Opis_old nvarchar(1000), 
    @BON_CzasStworzenia_old smalldatetime, 
    @BON_OPRID_old int, 
    @BON_STAID_old int, 
    @BON_CzasWykorzystania_old smalldatetime, 
    @BON_DSRID_old bigint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    BON_ID, 
    BON_Kod, 
    BON_BTBID, 
    BON_KONID, 
    BON_FRBID, 
    BON_FPLID, 
    BON_Wartosc, 
    BON_DataWaznosci, 
    BON_Opis, 
    BON_CzasStworzenia, 
    BON_OPRID, 
    BON_STAID, 
    BON_CzasWykorzystania, 
    BON_DSRID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @BON_ID, 
       @BON_Kod, 
       @BON_BTBID, 
       @BON_KONID, 
       @BON_FRBID, 
       @BON_FPLID, 
       @BON_Wartosc, 
       @BON_DataWaznosci, 
       @BON_Opis, 
       @BON_CzasStworzenia, 
       @BON_OPRID, 
       @BON_STAID, 
       @BON_CzasWykorzystania, 
       @BON_DSRID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @BON_ID_old = BON_ID , 
            @BON_Kod_old = BON_Kod , 
            @BON_BTBID_old = BON_BTBID , 
            @BON_KONID_old = BON_KONID , 
            @BON_FRBID_old = BON_FRBID , 
            @BON_FPLID_old = BON_FPLID , 
            @BON_Wartosc_old = BON_Wartosc , 
            @BON_DataWaznosci_old = BON_DataWaznosci , 
            @BON_Opis_old = BON_Opis , 
            @BON_CzasStworzenia_old = BON_CzasStworzenia , 
            @BON_OPRID_old = BON_OPRID , 
            @BON_STAID_old = BON_STAID , 
            @BON_CzasWykorzystania_old = BON_CzasWykorzystania , 
            @BON_DSRID_old = BON_DSRID  
        FROM BON_Bony
        WHERE BON_ID = @BON_ID

        if (
            @BON_ID <> @BON_ID_old or 
            @BON_Kod <> @BON_Kod_old or 
            @BON_BTBID <> @BON_BTBID_old or 
            (@BON_KONID <> @BON_KONID_old or (@BON_KONID is null and @BON_KONID_old is not null) or (@BON_KONID is not null and @BON_KONID_old is null)) or 
            (@BON_FRBID <> @BON_FRBID_old or (@BON_FRBID is null and @BON_FRBID_old is not null) or (@BON_FRBID is not null and @BON_FRBID_old is null)) or 
            (@BON_FPLID <> @BON_FPLID_old or (@BON_FPLID is null and @BON_FPLID_old is not null) or (@BON_FPLID is not null and @BON_FPLID_old is null)) or 
            (@BON_Wartosc <> @BON_Wartosc_old or (@BON_Wartosc is null and @BON_Wartosc_old is not null) or (@BON_Wartosc is not null and @BON_Wartosc_old is null)) or 
            (@BON_DataWaznosci <> @BON_DataWaznosci_old or (@BON_DataWaznosci is null and @BON_DataWaznosci_old is not null) or (@BON_DataWaznosci is not null and @BON_DataWaznosci_old is null)) or 
            (@BON_Opis <> @BON_Opis_old or (@BON_Opis is null and @BON_Opis_old is not null) or (@BON_Opis is not null and @BON_Opis_old is null)) or 
            (@BON_CzasStworzenia <> @BON_CzasStworzenia_old or (@BON_CzasStworzenia is null and @BON_CzasStworzenia_old is not null) or (@BON_CzasStworzenia is not null and @BON_CzasStworzenia_old is null)) or 
            (@BON_OPRID <> @BON_OPRID_old or (@BON_OPRID is null and @BON_OPRID_old is not null) or (@BON_OPRID is not null and @BON_OPRID_old is null)) or 
            (@BON_STAID <> @BON_STAID_old or (@BON_STAID is null and @BON_STAID_old is not null) or (@BON_STAID is not null and @BON_STAID_old is null)) or 
            (@BON_CzasWykorzystania <> @BON_CzasWykorzystania_old or (@BON_CzasWykorzystania is null and @BON_CzasWykorzystania_old is not null) or (@BON_CzasWykorzystania is not null and @BON_CzasWykorzystania_old is null)) or 
            (@BON_DSRID <> @BON_DSRID_old or (@BON_DSRID is null and @BON_DSRID_old is not null) or (@BON_DSRID is not null and @BON_DSRID_old is null)) 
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
    UPDATE BON_Bony with (ROWLOCK) SET 
       BON_ID = @BON_ID, 
       BON_Kod = @BON_Kod, 
       BON_BTBID = @BON_BTBID, 
       BON_KONID = @BON_KONID, 
       BON_FRBID = @BON_FRBID, 
       BON_FPLID = @BON_FPLID, 
       BON_Wartosc = @BON_Wartosc, 
       BON_DataWaznosci = @BON_DataWaznosci, 
       BON_Opis = @BON_Opis, 
       BON_CzasStworzenia = @BON_CzasStworzenia, 
       BON_OPRID = @BON_OPRID, 
       BON_STAID = @BON_STAID, 
       BON_CzasWykorzystania = @BON_CzasWykorzystania, 
       BON_DSRID = @BON_DSRID 
    WHERE BON_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT BON_ID FROM DELETED) ELSE @BON_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'BON_Bony'

END
";
            // The caller owns the returned object; no state is shared between calls.
            return toCreate;
        }
    }
}
