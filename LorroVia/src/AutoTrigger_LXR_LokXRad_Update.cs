/*
 * Builds a DBStoredObject for an INSTEAD OF UPDATE trigger on LXR_LokXRad, so the trigger itself
 * must write every row. When APP_NAME() is not one of three service names, the trigger first
 * refuses key changes and NULLs in the four data columns. It then loads the station and
 * table-metadata settings. A cursor over INSERTED compares each row with its stored copy, may
 * refuse a change made from a station that is not head office, and updates the row.
 * spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static factory below is its only member.
    /// </summary>
    public class AutoTrigger_LXR_LokXRad_Update
    {

        /// <summary>
        /// Each call builds a fresh object with the same name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            // Matches the name after CREATE TRIGGER in _Text.
            result._Name = "AutoTrigger_LXR_LokXRad_Update";
            result._Typ = DBStoredObjectTypes.TR;

            // Every error raises severity 16, then runs ROLLBACK TRAN and RETURN, so the caller's
            // whole transaction is undone, including rows written by earlier loop passes.
            // UPDATE(LXR_ID) is true whenever LXR_ID is in the SET list, even when it is set to
            // its current value. If either SELECT TOP 1 finds no row, the variables keep their
            // defaults. With two-way sending defaulting to 1, a table with no TAM row is never
            // blocked. The NOT NULL checks are what make the plain <> comparisons reliable, since
            // a NULL on either side never registers as a change.
            result._Text = @"
CREATE TRIGGER AutoTrigger_LXR_LokXRad_Update
ON LXR_LokXRad
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'LXR_LokXRad'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'LXR_LokXRad'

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
    IF UPDATE (LXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXR_ID FROM INSERTED i WHERE i.LXR_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXR_ID FROM INSERTED i WHERE i.LXR_RADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXR_ID FROM INSERTED i WHERE i.LXR_CzyDomyslny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.LXR_ID FROM INSERTED i WHERE i.LXR_CzyUkryty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'LXR_LokXRad' 

END 

DECLARE 
    @LXR_ID int, 
    @LXR_LOKID int, 
    @LXR_RADID int, 
    @LXR_CzyDomyslny bit, 
    @LXR_CzyUkryty bit 

DECLARE 
    @LXR_ID_old int, 
    @LXR_LOKID_old int, 
    @LXR_RADID_old int, 
    @LXR_CzyDomyslny_old bit, 
    @LXR_CzyUkryty_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    LXR_ID, 
    LXR_LOKID, 
    LXR_RADID, 
    LXR_CzyDomyslny, 
    LXR_CzyUkryty FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @LXR_ID, 
       @LXR_LOKID, 
       @LXR_RADID, 
       @LXR_CzyDomyslny, 
       @LXR_CzyUkryty 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @LXR_ID_old = LXR_ID , 
            @LXR_LOKID_old = LXR_LOKID , 
            @LXR_RADID_old = LXR_RADID , 
            @LXR_CzyDomyslny_old = LXR_CzyDomyslny , 
            @LXR_CzyUkryty_old = LXR_CzyUkryty  
        FROM LXR_LokXRad
        WHERE LXR_ID = @LXR_ID

        if (
            @LXR_ID <> @LXR_ID_old or 
            @LXR_LOKID <> @LXR_LOKID_old or 
            @LXR_RADID <> @LXR_RADID_old or 
            @LXR_CzyDomyslny <> @LXR_CzyDomyslny_old or 
            @LXR_CzyUkryty <> @LXR_CzyUkryty_old 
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
    UPDATE LXR_LokXRad with (ROWLOCK) SET 
       LXR_ID = @LXR_ID, 
       LXR_LOKID = @LXR_LOKID, 
       LXR_RADID = @LXR_RADID, 
       LXR_CzyDomyslny = @LXR_CzyDomyslny, 
       LXR_CzyUkryty = @LXR_CzyUkryty 
    WHERE LXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT LXR_ID FROM DELETED) ELSE @LXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'LXR_LokXRad'

END
";
            // In the trigger's last UPDATE, a one-row statement finds its row through the ID in
            // DELETED, and a multi-row statement uses each INSERTED LXR_ID. A service caller skips
            // the key check, so a one-row update of row 5 to LXR_ID 9 targets row 5 and writes 9.
            // The block test compares last activity with now plus eleven months, so a station
            // active today meets that part of the test.
            return result;
        }
    }
}
