/*
 * Produces a description object that carries the SQL text of an INSTEAD OF UPDATE trigger on
 * OXW_ObrXWyr, so a client's update never reaches the table directly. The trigger first validates
 * the new rows and loads workstation and table-metadata flags, unless APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting. It then walks INSERTED with a local cursor and decides for each row
 * whether a significant field changed. It may refuse the change outside the head office, and it
 * writes each row back itself before recording the change for the table.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for OXW_ObrXWyr, which links pictures to displays. It
    /// works like the PNN update trigger but writes no per-row log entry.
    /// </summary>
    public class AutoTrigger_OXW_ObrXWyr_Update
    {
        /// <summary>
        /// Returns a new DBStoredObject each call. _Name must match the trigger name inside _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is built on every call, so no instance is shared between callers. In
            // the script, each failed check raises severity 16, rolls back the transaction and
            // returns. Because those checks come before the cursor, one bad row rejects the whole
            // multi-row update. Only the head-office block sits inside the loop, and its rollback
            // also undoes rows the loop has already written. For the three service application
            // names, the checks and the old-versus-new comparison are skipped, yet every row is
            // still written.
            DBStoredObject NewObj = new DBStoredObject();
            // The workstation lookup takes the STA_Stanowiska row whose computer name equals
            // HOST_NAME(), newest activity first. With no match, @runCzyCentrala keeps its default
            // of 1 and @runDataAktywnosci stays null, so the head-office block cannot fire. A
            // missing TAM_TabeleMetadane row likewise leaves @runCzyWysylkaDwukierunkowa at 1. A
            // null activity date becomes GETDATE(), which is always earlier than eleven months
            // ahead, so then only the flags decide.
            NewObj._Name = "AutoTrigger_OXW_ObrXWyr_Update";
            // For each cursor row, the stored version is read by the new OXW_ID, which equals the
            // old key whenever the key check ran. @runCzyBylaZmianaIstotnychPol starts at 0 and is
            // never reset, so once row 1 differs, an unchanged row 2 is also counted as changed.
            // The final UPDATE matches by DELETED's key when exactly one row is affected. With two
            // rows, COUNT(*) is 2, so each row is matched by its own @OXW_ID.
            NewObj._Typ = DBStoredObjectTypes.TR;
            // Any column listed in SET fails the key check if it is OXW_ID, even when the value
            // stays the same. The OBRID, WYRID and CzasWyswietlania null checks run on every
            // update. The link checks against OBR_Obrazki and WYR_WyswietlaczeReklam run only when
            // that column is in the SET list. OXW_KolejnoscWyswietlania has no null or range
            // check, but a change to it still counts as a significant change for the branch block.
            NewObj._Text =  @"
CREATE TRIGGER AutoTrigger_OXW_ObrXWyr_Update
ON OXW_ObrXWyr
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXW_ObrXWyr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXW_ObrXWyr'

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
    IF UPDATE (OXW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Obrazek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_WYRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wyświetlacz do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXW_ID FROM INSERTED i WHERE i.OXW_CzasWyswietlania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas wyświetlania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXW_OBRID)
    BEGIN
        IF EXISTS(SELECT i.OXW_OBRID FROM INSERTED i 
            WHERE OXW_OBRID IS NOT NULL AND OXW_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXW_WYRID)
    BEGIN
        IF EXISTS(SELECT i.OXW_WYRID FROM INSERTED i 
            WHERE OXW_WYRID IS NOT NULL AND OXW_WYRID NOT IN (SELECT WYR_ID FROM WYR_WyswietlaczeReklam))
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
    WHERE TAM_TabelaNazwa = 'OXW_ObrXWyr' 

END 

DECLARE 
    @OXW_ID int, 
    @OXW_OBRID int, 
    @OXW_WYRID int, 
    @OXW_CzasWyswietlania int, 
    @OXW_KolejnoscWyswietlania int 

DECLARE 
    @OXW_ID_old int, 
    @OXW_OBRID_old int, 
    @OXW_WYRID_old int, 
    @OXW_CzasWyswietlania_old int, 
    @OXW_KolejnoscWyswietlania_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXW_ID, 
    OXW_OBRID, 
    OXW_WYRID, 
    OXW_CzasWyswietlania, 
    OXW_KolejnoscWyswietlania FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXW_ID, 
       @OXW_OBRID, 
       @OXW_WYRID, 
       @OXW_CzasWyswietlania, 
       @OXW_KolejnoscWyswietlania 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXW_ID_old = OXW_ID , 
            @OXW_OBRID_old = OXW_OBRID , 
            @OXW_WYRID_old = OXW_WYRID , 
            @OXW_CzasWyswietlania_old = OXW_CzasWyswietlania , 
            @OXW_KolejnoscWyswietlania_old = OXW_KolejnoscWyswietlania  
        FROM OXW_ObrXWyr
        WHERE OXW_ID = @OXW_ID

        if (
            @OXW_ID <> @OXW_ID_old or 
            @OXW_OBRID <> @OXW_OBRID_old or 
            @OXW_WYRID <> @OXW_WYRID_old or 
            @OXW_CzasWyswietlania <> @OXW_CzasWyswietlania_old or 
            (@OXW_KolejnoscWyswietlania <> @OXW_KolejnoscWyswietlania_old or (@OXW_KolejnoscWyswietlania is null and @OXW_KolejnoscWyswietlania_old is not null) or (@OXW_KolejnoscWyswietlania is not null and @OXW_KolejnoscWyswietlania_old is null)) 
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
    UPDATE OXW_ObrXWyr with (ROWLOCK) SET 
       OXW_ID = @OXW_ID, 
       OXW_OBRID = @OXW_OBRID, 
       OXW_WYRID = @OXW_WYRID, 
       OXW_CzasWyswietlania = @OXW_CzasWyswietlania, 
       OXW_KolejnoscWyswietlania = @OXW_KolejnoscWyswietlania 
    WHERE OXW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXW_ID FROM DELETED) ELSE @OXW_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXW_ObrXWyr'

END
";
            // spTZM_ZapiszZmiane('OXW_ObrXWyr') runs once per statement, including statements that
            // match no rows.
            return NewObj;
        }
    }
}
