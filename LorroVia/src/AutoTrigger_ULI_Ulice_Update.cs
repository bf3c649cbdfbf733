/*
 * Produces the T-SQL of an INSTEAD OF UPDATE trigger on ULI_Ulice and packs it into a
 * TortaDor.DBStoredObject; building it runs no SQL. The trigger first checks the whole INSERTED
 * set at once. It then looks up the calling workstation by HOST_NAME() and reads the table's
 * TAM_TabeleMetadane flags. Next it walks INSERTED with a cursor, comparing each row with its
 * stored version, possibly refusing the change, then updating and logging the row. After the loop,
 * dbo.spTZM_ZapiszZmiane runs once for the table. Every refusal raises severity 16 and rolls back
 * the whole transaction, so rows updated in earlier loop passes are undone too.
 */
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for ULI_Ulice. Rows are written only by the trigger's
    /// own per-row UPDATE.
    /// </summary>
    public class AutoTrigger_ULI_Ulice_Update
    {
        /// <summary>
        /// Returns a new stored object whose _Name is the same as the trigger name in the script.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each call builds a separate object, so changing fields on one returned object does
            // not touch objects returned by later calls. Only _Name, _Typ and _Text are set here;
            // any other member of DBStoredObject keeps whatever its constructor gives it.
            var storedObject = new TortaDor.DBStoredObject();
            // The same literal also names the trigger inside the CREATE TRIGGER text. Renaming the
            // trigger means editing both strings, because nothing in this method keeps them in
            // step.
            storedObject._Name = "AutoTrigger_ULI_Ulice_Update";
            // In the script, IF UPDATE(col) tests whether the column is in the statement's SET
            // list, not whether its value changed, so even SET ULI_ID = ULI_ID is refused. Null
            // Skrot, Nazwa and OBSID are refused on every checked update, while the empty-text,
            // duplicate-Skrot and OBS_Obszary checks run only when that column is set. LEN ignores
            // trailing spaces, so a Skrot of only spaces counts as empty. The duplicate test
            // compares against rows as stored before this update, so swapping the Skrot values of
            // two rows in one statement is refused.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Sessions named S4HSerwis, S4HSerwisApp or SQLRemoting bypass validation, the
            // head-office block and logging. Their updates are applied anyway.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ULI_Ulice_Update
ON ULI_Ulice
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ULI_Ulice'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ULI_Ulice'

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
    IF UPDATE (ULI_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ULI_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ULI_ID from inserted i where len(i.ULI_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ULI_ID FROM INSERTED i, ULI_Ulice x WHERE i.ULI_Skrot = x.ULI_Skrot and i.ULI_ID <> x.ULI_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa ulicy  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ULI_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE LEN(i.ULI_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ULI_ID FROM INSERTED i WHERE i.ULI_OBSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obszar do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ULI_OBSID)
    BEGIN
        IF EXISTS(SELECT i.ULI_OBSID FROM INSERTED i 
            WHERE ULI_OBSID IS NOT NULL AND ULI_OBSID NOT IN (SELECT OBS_ID FROM OBS_Obszary))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBS_Obszary.'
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
    WHERE TAM_TabelaNazwa = 'ULI_Ulice' 

END 

DECLARE 
    @ULI_ID int, 
    @ULI_Skrot nchar(10), 
    @ULI_Nazwa nvarchar(50), 
    @ULI_OBSID int, 
    @ULI_Uwagi nvarchar(50), 
    @ULI_Opis nvarchar(1000) 

DECLARE 
    @ULI_ID_old int, 
    @ULI_Skrot_old nchar(10), 
    @ULI_Nazwa_old nvarchar(50), 
    @ULI_OBSID_old int, 
    @ULI_Uwagi_old nvarchar(50), 
    @ULI_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ULI_ID, 
    ULI_Skrot, 
    ULI_Nazwa, 
    ULI_OBSID, 
    ULI_Uwagi, 
    ULI_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ULI_ID, 
       @ULI_Skrot, 
       @ULI_Nazwa, 
       @ULI_OBSID, 
       @ULI_Uwagi, 
       @ULI_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ULI_ID_old = ULI_ID , 
            @ULI_Skrot_old = ULI_Skrot , 
            @ULI_Nazwa_old = ULI_Nazwa , 
            @ULI_OBSID_old = ULI_OBSID , 
            @ULI_Uwagi_old = ULI_Uwagi , 
            @ULI_Opis_old = ULI_Opis  
        FROM ULI_Ulice
        WHERE ULI_ID = @ULI_ID

        if (
            @ULI_ID <> @ULI_ID_old or 
            @ULI_Skrot <> @ULI_Skrot_old or 
            @ULI_Nazwa <> @ULI_Nazwa_old or 
            @ULI_OBSID <> @ULI_OBSID_old or 
            (@ULI_Uwagi <> @ULI_Uwagi_old or (@ULI_Uwagi is null and @ULI_Uwagi_old is not null) or (@ULI_Uwagi is not null and @ULI_Uwagi_old is null)) or 
            (@ULI_Opis <> @ULI_Opis_old or (@ULI_Opis is null and @ULI_Opis_old is not null) or (@ULI_Opis is not null and @ULI_Opis_old is null)) 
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
    UPDATE ULI_Ulice with (ROWLOCK) SET 
       ULI_ID = @ULI_ID, 
       ULI_Skrot = @ULI_Skrot, 
       ULI_Nazwa = @ULI_Nazwa, 
       ULI_OBSID = @ULI_OBSID, 
       ULI_Uwagi = @ULI_Uwagi, 
       ULI_Opis = @ULI_Opis 
    WHERE ULI_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ULI_ID FROM DELETED) ELSE @ULI_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ULI_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ULI_ID,
            @LOG_Tabela = 'ULI_Ulice',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ULI_Ulice'

END
";
            // Per row, a change is refused when VSSP_CzyCentrala, TAM_CzyWysylkaDwukierunkowa and
            // TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, some column differs from
            // the stored row, and the activity date is earlier than eleven months from now, as an
            // activity date of today is. With no matching workstation or metadata row, the
            // defaults of 1 keep this block off. The UPDATE targets the row by DELETED's key when
            // exactly one row is updated, otherwise by the INSERTED key. Because it runs inside
            // its own INSTEAD OF trigger, it writes the table without re-entering the trigger.
            return storedObject;
        }
    }
}
