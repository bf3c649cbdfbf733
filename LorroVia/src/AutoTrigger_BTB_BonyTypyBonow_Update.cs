/*
 * Produces a DBStoredObject that carries the SQL Server script for an INSTEAD OF UPDATE trigger on
 * BTB_BonyTypyBonow, and returns it to the caller. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or
 * SQLRemoting, the script first checks the whole INSERTED set and reads the station and
 * table-metadata flags. It then walks INSERTED with a cursor. For each row it compares the row
 * with its stored version, applies the head-office check, writes the row and logs it. After the
 * loop it calls spTZM_ZapiszZmiane once for the table. Any failed check raises severity 16 and
 * rolls back the statement, so none of its rows are kept.
 */
using TortaDor;
using System.Linq;

namespace LorroVia
{
    /// <summary>
    /// Builds the stored-object description for an INSTEAD OF UPDATE trigger on BTB_BonyTypyBonow.
    /// The trigger writes each changed row back itself, one row at a time.
    /// </summary>
    public class AutoTrigger_BTB_BonyTypyBonow_Update
    {
        /// <summary>
        /// Returns a fresh object on each call. The name must match the trigger name in the script.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Nothing is cached between calls, so changing a returned object's fields does not
            // affect the objects that later calls return.
            DBStoredObject dbObj = new DBStoredObject();
            // The name also follows the table and event given in the script: BTB_BonyTypyBonow
            // matches the ON clause and Update matches INSTEAD OF UPDATE.
            dbObj._Name = "AutoTrigger_BTB_BonyTypyBonow_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // A null Skrot or Nazwa is refused on every update. The empty-value and duplicate
            // checks run only when that column is in the SET list, and a Skrot that clashes only
            // with the row's own ID is allowed. The change comparisons are null-safe. For example,
            // if Opis goes from null to 'x', Opis <> old is unknown, but 'is not null and old is
            // null' is true, so the flag becomes 1 and stays 1 for the later rows. When DELETED
            // holds exactly one row, the write targets that row's old key. Otherwise each row is
            // found by its own BTB_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_BTB_BonyTypyBonow_Update
ON BTB_BonyTypyBonow
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BTB_BonyTypyBonow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BTB_BonyTypyBonow'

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
    IF UPDATE (BTB_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE i.BTB_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BTB_Skrot)
    BEGIN
        IF EXISTS (SELECT i.BTB_ID from inserted i where len(i.BTB_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.BTB_ID FROM INSERTED i, BTB_BonyTypyBonow x WHERE i.BTB_Skrot = x.BTB_Skrot and i.BTB_ID <> x.BTB_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE i.BTB_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BTB_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.BTB_ID FROM INSERTED i WHERE LEN(i.BTB_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (BTB_FRBID)
    BEGIN
        IF EXISTS(SELECT i.BTB_FRBID FROM INSERTED i 
            WHERE BTB_FRBID IS NOT NULL AND BTB_FRBID NOT IN (SELECT FRB_ID FROM FRB_FormyRabatowania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FRB_FormyRabatowania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BTB_FPLID)
    BEGIN
        IF EXISTS(SELECT i.BTB_FPLID FROM INSERTED i 
            WHERE BTB_FPLID IS NOT NULL AND BTB_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'BTB_BonyTypyBonow' 

END 

DECLARE 
    @BTB_ID int, 
    @BTB_Skrot nchar(10), 
    @BTB_Nazwa nvarchar(50), 
    @BTB_FRBID int, 
    @BTB_FPLID tinyint, 
    @BTB_Wartosc decimal(9, 2), 
    @BTB_WaznoscMiesiecy int, 
    @BTB_WaznoscDni int, 
    @BTB_KluczPrywatny nvarchar(50), 
    @BTB_Opis nvarchar(1000) 

DECLARE 
    @BTB_ID_old int, 
    @BTB_Skrot_old nchar(10), 
    @BTB_Nazwa_old nvarchar(50), 
    @BTB_FRBID_old int, 
    @BTB_FPLID_old tinyint, 
    @BTB_Wartosc_old decimal(9, 2), 
    @BTB_WaznoscMiesiecy_old int, 
    @BTB_WaznoscDni_old int, 
    @BTB_KluczPrywatny_old nvarchar(50), 
    @BTB_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    BTB_ID, 
    BTB_Skrot, 
    BTB_Nazwa, 
    BTB_FRBID, 
    BTB_FPLID, 
    BTB_Wartosc, 
    BTB_WaznoscMiesiecy, 
    BTB_WaznoscDni, 
    BTB_KluczPrywatny, 
    BTB_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @BTB_ID, 
       @BTB_Skrot, 
       @BTB_Nazwa, 
       @BTB_FRBID, 
       @BTB_FPLID, 
       @BTB_Wartosc, 
       @BTB_WaznoscMiesiecy, 
       @BTB_WaznoscDni, 
       @BTB_KluczPrywatny, 
       @BTB_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @BTB_ID_old = BTB_ID , 
            @BTB_Skrot_old = BTB_Skrot , 
            @BTB_Nazwa_old = BTB_Nazwa , 
            @BTB_FRBID_old = BTB_FRBID , 
            @BTB_FPLID_old = BTB_FPLID , 
            @BTB_Wartosc_old = BTB_Wartosc , 
            @BTB_WaznoscMiesiecy_old = BTB_WaznoscMiesiecy , 
            @BTB_WaznoscDni_old = BTB_WaznoscDni , 
            @BTB_KluczPrywatny_old = BTB_KluczPrywatny , 
            @BTB_Opis_old = BTB_Opis  
        FROM BTB_BonyTypyBonow
        WHERE BTB_ID = @BTB_ID

        if (
            @BTB_ID <> @BTB_ID_old or 
            @BTB_Skrot <> @BTB_Skrot_old or 
            @BTB_Nazwa <> @BTB_Nazwa_old or 
            (@BTB_FRBID <> @BTB_FRBID_old or (@BTB_FRBID is null and @BTB_FRBID_old is not null) or (@BTB_FRBID is not null and @BTB_FRBID_old is null)) or 
            (@BTB_FPLID <> @BTB_FPLID_old or (@BTB_FPLID is null and @BTB_FPLID_old is not null) or (@BTB_FPLID is not null and @BTB_FPLID_old is null)) or 
            (@BTB_Wartosc <> @BTB_Wartosc_old or (@BTB_Wartosc is null and @BTB_Wartosc_old is not null) or (@BTB_Wartosc is not null and @BTB_Wartosc_old is null)) or 
            (@BTB_WaznoscMiesiecy <> @BTB_WaznoscMiesiecy_old or (@BTB_WaznoscMiesiecy is null and @BTB_WaznoscMiesiecy_old is not null) or (@BTB_WaznoscMiesiecy is not null and @BTB_WaznoscMiesiecy_old is null)) or 
            (@BTB_WaznoscDni <> @BTB_WaznoscDni_old or (@BTB_WaznoscDni is null and @BTB_WaznoscDni_old is not null) or (@BTB_WaznoscDni is not null and @BTB_WaznoscDni_old is null)) or 
            (@BTB_KluczPrywatny <> @BTB_KluczPrywatny_old or (@BTB_KluczPrywatny is null and @BTB_KluczPrywatny_old is not null) or (@BTB_KluczPrywatny is not null and @BTB_KluczPrywatny_old is null)) or 
            (@BTB_Opis <> @BTB_Opis_old or (@BTB_Opis is null and @BTB_Opis_old is not null) or (@BTB_Opis is not null and @BTB_Opis_old is null)) 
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
    UPDATE BTB_BonyTypyBonow with (ROWLOCK) SET 
       BTB_ID = @BTB_ID, 
       BTB_Skrot = @BTB_Skrot, 
       BTB_Nazwa = @BTB_Nazwa, 
       BTB_FRBID = @BTB_FRBID, 
       BTB_FPLID = @BTB_FPLID, 
       BTB_Wartosc = @BTB_Wartosc, 
       BTB_WaznoscMiesiecy = @BTB_WaznoscMiesiecy, 
       BTB_WaznoscDni = @BTB_WaznoscDni, 
       BTB_KluczPrywatny = @BTB_KluczPrywatny, 
       BTB_Opis = @BTB_Opis 
    WHERE BTB_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT BTB_ID FROM DELETED) ELSE @BTB_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @BTB_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @BTB_ID,
            @LOG_Tabela = 'BTB_BonyTypyBonow',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'BTB_BonyTypyBonow'

END
";
            // The caller owns the returned object. Only its name, type and text are set here.
            return dbObj;
        }
    }
}
