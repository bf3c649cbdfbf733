/*
 * Builds, as a stored object, the script of an INSTEAD OF UPDATE trigger on SZU_Szuflady that
 * checks the new values, then writes each row itself through a cursor and logs it. For sessions
 * whose APP_NAME is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, it first rejects key
 * changes, null or blank SZU_Skrot and SZU_Nazwa, and an SZU_Skrot already held by another row. It
 * then reads the workstation and table metadata that the per-row branch lock uses. Any failure
 * raises a severity 16 error and rolls back the whole statement. After the cursor ends,
 * spTZM_ZapiszZmiane is called once for the table.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds only the factory method; the trigger name in _Name must match the name in the CREATE
    /// TRIGGER text.
    /// </summary>
    public class AutoTrigger_SZU_Szuflady_Update
    {
        /// <summary>
        /// Each call returns a new object with the trigger name, the TR type code and the script;
        /// nothing is run against a database here. The branch lock is checked per row. It fires
        /// only when the station is not central, the metadata says one-way, deletable and sent, a
        /// compared field differs from the stored row, and the last activity is before eleven
        /// months from now. Once one row differs, the flag stays set for the rows after it. If no
        /// station or metadata row is found, the defaults (central, two-way) keep the lock off.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SZU_Szuflady_Update";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // INSTEAD OF replaces the update, so a column missing from the cursor and UPDATE lists
            // keeps its old value. Null checks on SZU_Skrot and SZU_Nazwa run on every update, but
            // blank checks run only when the column is in the SET list. LEN ignores trailing
            // spaces, so '   ' gives 0 and is rejected. The duplicate check sees stored values,
            // since the table is not yet changed. The target row is found by the ID in DELETED
            // when the statement touched one row, and otherwise by the ID in INSERTED.
            o._Text = @"
CREATE TRIGGER AutoTrigger_SZU_Szuflady_Update
ON SZU_Szuflady
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZU_Szuflady'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZU_Szuflady'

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
    IF UPDATE (SZU_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZU_ID FROM INSERTED i WHERE i.SZU_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZU_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SZU_ID from inserted i where len(i.SZU_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SZU_ID FROM INSERTED i, SZU_Szuflady x WHERE i.SZU_Skrot = x.SZU_Skrot and i.SZU_ID <> x.SZU_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SZU_ID FROM INSERTED i WHERE i.SZU_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZU_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SZU_ID FROM INSERTED i WHERE LEN(i.SZU_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'SZU_Szuflady' 

END 

DECLARE 
    @SZU_ID int, 
    @SZU_Skrot nchar(10), 
    @SZU_Nazwa nvarchar(50) 

DECLARE 
    @SZU_ID_old int, 
    @SZU_Skrot_old nchar(10), 
    @SZU_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SZU_ID, 
    SZU_Skrot, 
    SZU_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SZU_ID, 
       @SZU_Skrot, 
       @SZU_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SZU_ID_old = SZU_ID , 
            @SZU_Skrot_old = SZU_Skrot , 
            @SZU_Nazwa_old = SZU_Nazwa  
        FROM SZU_Szuflady
        WHERE SZU_ID = @SZU_ID

        if (
            @SZU_ID <> @SZU_ID_old or 
            @SZU_Skrot <> @SZU_Skrot_old or 
            @SZU_Nazwa <> @SZU_Nazwa_old 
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
    UPDATE SZU_Szuflady with (ROWLOCK) SET 
       SZU_ID = @SZU_ID, 
       SZU_Skrot = @SZU_Skrot, 
       SZU_Nazwa = @SZU_Nazwa 
    WHERE SZU_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SZU_ID FROM DELETED) ELSE @SZU_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SZU_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SZU_ID,
            @LOG_Tabela = 'SZU_Szuflady',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SZU_Szuflady'

END
";
            // Returns the object with all three fields set. Service sessions skip the checks, the
            // lock and the log entry, but their rows are still written and the change is still
            // recorded.
            return o;
        }
    }
}
