/*
 * Builds the SQL text of an INSTEAD OF UPDATE trigger on ZGR_ZgodyRODO and returns it in a
 * DBStoredObject typed DBStoredObjectTypes.TR. For ordinary clients the trigger first checks the
 * whole INSERTED set: the key must not change, and Nr, Nazwa, Klauzula and CzyZablokowana must not
 * be NULL. Nr must be positive and unique, and Nazwa non-empty and unique. It then reads
 * workstation and table metadata and walks INSERTED row by row with a cursor. For each row it may
 * refuse the change, writes the row back and logs it. spTZM_ZapiszZmiane runs once at the end for
 * every client.
 */
using TortaDor;

namespace LorroVia
{
    /********************************************************************************
    ** Przeznaczenie:	Skrypt tablicy ZGR_ZgodyRODO             
    ** Tabela:        dbo.ZGR_ZgodyRODO                                                 
    ********************************************************************************/
    public class AutoTrigger_ZGR_ZgodyRODO_Update
    {
        /// <summary>
        /// The set-level checks run only when APP_NAME() is not one of the three service names.
        /// Each failure raises severity 16, rolls back the whole transaction and returns, so no row
        /// is written. The range and uniqueness checks on ZGR_Nr and ZGR_Nazwa run only when
        /// UPDATE() reports that column in the SET list, while the NULL checks always run.
        /// Uniqueness compares INSERTED with the table before any write: setting row 1 to Nr 3
        /// fails if row 2 still stores Nr 3, even when the same statement moves row 2 to Nr 4.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement of the text.
            obj._Name = "AutoTrigger_ZGR_ZgodyRODO_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // In the cursor loop each row's new values are compared with the stored row. Any
            // difference sets @runCzyBylaZmianaIstotnychPol to 1, and because it is never reset it
            // stays 1 for later rows. The central-only refusal also needs a non-central
            // workstation, no two-way sending, a deletable table, data sending on and last
            // activity earlier than eleven months from now. The UPDATE matches the key from
            // DELETED when exactly one row is affected, and otherwise the row's own ZGR_ID. Each
            // written row gets a spLOG_ZapiszAuto entry with its key and name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Update
ON ZGR_ZgodyRODO
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGR_ZgodyRODO'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGR_ZgodyRODO'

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
    IF UPDATE (ZGR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE i.ZGR_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGR_Nr)
    BEGIN
        IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE i.ZGR_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i, ZGR_ZgodyRODO x WHERE i.ZGR_Nr = x.ZGR_Nr and i.ZGR_ID <> x.ZGR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE i.ZGR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa rodzaju zgody do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE LEN(i.ZGR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i, ZGR_ZgodyRODO x WHERE i.ZGR_Nazwa = x.ZGR_Nazwa and i.ZGR_ID <> x.ZGR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE i.ZGR_Klauzula IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Tekst klauzuli do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGR_ID FROM INSERTED i WHERE i.ZGR_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowana ? do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'ZGR_ZgodyRODO' 

END 

DECLARE 
    @ZGR_ID int, 
    @ZGR_Nr int, 
    @ZGR_Nazwa nvarchar(50), 
    @ZGR_Klauzula nvarchar(1000), 
    @ZGR_CzyZablokowana bit 

DECLARE 
    @ZGR_ID_old int, 
    @ZGR_Nr_old int, 
    @ZGR_Nazwa_old nvarchar(50), 
    @ZGR_Klauzula_old nvarchar(1000), 
    @ZGR_CzyZablokowana_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGR_ID, 
    ZGR_Nr, 
    ZGR_Nazwa, 
    ZGR_Klauzula, 
    ZGR_CzyZablokowana FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGR_ID, 
       @ZGR_Nr, 
       @ZGR_Nazwa, 
       @ZGR_Klauzula, 
       @ZGR_CzyZablokowana 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGR_ID_old = ZGR_ID , 
            @ZGR_Nr_old = ZGR_Nr , 
            @ZGR_Nazwa_old = ZGR_Nazwa , 
            @ZGR_Klauzula_old = ZGR_Klauzula , 
            @ZGR_CzyZablokowana_old = ZGR_CzyZablokowana  
        FROM ZGR_ZgodyRODO
        WHERE ZGR_ID = @ZGR_ID

        if (
            @ZGR_ID <> @ZGR_ID_old or 
            @ZGR_Nr <> @ZGR_Nr_old or 
            @ZGR_Nazwa <> @ZGR_Nazwa_old or 
            @ZGR_Klauzula <> @ZGR_Klauzula_old or 
            @ZGR_CzyZablokowana <> @ZGR_CzyZablokowana_old 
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
    UPDATE ZGR_ZgodyRODO with (ROWLOCK) SET 
       ZGR_ID = @ZGR_ID, 
       ZGR_Nr = @ZGR_Nr, 
       ZGR_Nazwa = @ZGR_Nazwa, 
       ZGR_Klauzula = @ZGR_Klauzula, 
       ZGR_CzyZablokowana = @ZGR_CzyZablokowana 
    WHERE ZGR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGR_ID FROM DELETED) ELSE @ZGR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZGR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZGR_ID,
            @LOG_Tabela = 'ZGR_ZgodyRODO',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGR_ZgodyRODO'

END
";
            // Only the definition is returned; nothing here executes the SQL.
            return obj;
        }
    }
}
