/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on RXL_RopXLok, so the submitted update
 * never runs directly. The trigger validates the batch, then writes each INSERTED row back with
 * its own UPDATE through a cursor, and calls spTZM_ZapiszZmiane once for the table. When
 * APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the checks and the VSSP_CzyCentrala rule
 * are skipped, but the rows are still written. Any failed check raises severity 16, rolls back the
 * whole transaction and returns.
 */
namespace LorroVia
{
    public class AutoTrigger_RXL_RopXLok_Update
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_RXL_RopXLok_Update";
            // The checks run in this order. RXL_ID may not appear in the SET list at all, even
            // with an unchanged value. RXL_ROPID and RXL_LOKID may not be null. Each of those two
            // must exist in ROP_RodzajePobytu or LOK_Lokale, and that lookup runs only when the
            // column is in the SET list. The workstation is then found by HOST_NAME(), taking the
            // one with the latest activity. If none matches, @runCzyCentrala stays 1 and the final
            // rule cannot fire. A null activity date counts as now.
            dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Inside the cursor, each new row is compared with the stored row, which an INSTEAD OF
            // trigger still sees unchanged. Once any row differs, the change flag stays 1 for all
            // later rows. A row is rejected when VSSP_CzyCentrala, TAM_CzyWysylkaDwukierunkowa and
            // TAM_CzyTabelaNieusuwalna are 0, TAM_CzyWysylacDane is 1, and the activity date is
            // before today plus 11 months.
            dbStoredObject._Text = 
@"
CREATE TRIGGER AutoTrigger_RXL_RopXLok_Update
ON RXL_RopXLok
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXL_RopXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXL_RopXLok'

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
    IF UPDATE (RXL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXL_ID FROM INSERTED i WHERE i.RXL_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXL_ID FROM INSERTED i WHERE i.RXL_LOKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXL_ROPID)
    BEGIN
        IF EXISTS(SELECT i.RXL_ROPID FROM INSERTED i 
            WHERE RXL_ROPID IS NOT NULL AND RXL_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXL_LOKID)
    BEGIN
        IF EXISTS(SELECT i.RXL_LOKID FROM INSERTED i 
            WHERE RXL_LOKID IS NOT NULL AND RXL_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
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
    WHERE TAM_TabelaNazwa = 'RXL_RopXLok' 

END 

DECLARE 
    @RXL_ID int, 
    @RXL_ROPID int, 
    @RXL_LOKID int 

DECLARE 
    @RXL_ID_old int, 
    @RXL_ROPID_old int, 
    @RXL_LOKID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXL_ID, 
    RXL_ROPID, 
    RXL_LOKID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXL_ID, 
       @RXL_ROPID, 
       @RXL_LOKID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXL_ID_old = RXL_ID , 
            @RXL_ROPID_old = RXL_ROPID , 
            @RXL_LOKID_old = RXL_LOKID  
        FROM RXL_RopXLok
        WHERE RXL_ID = @RXL_ID

        if (
            @RXL_ID <> @RXL_ID_old or 
            @RXL_ROPID <> @RXL_ROPID_old or 
            @RXL_LOKID <> @RXL_LOKID_old 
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
    UPDATE RXL_RopXLok with (ROWLOCK) SET 
       RXL_ID = @RXL_ID, 
       RXL_ROPID = @RXL_ROPID, 
       RXL_LOKID = @RXL_LOKID 
    WHERE RXL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXL_ID FROM DELETED) ELSE @RXL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXL_RopXLok'

END
";
            // The write-back matches the old key when DELETED has exactly one row. A single-row
            // key change from one of the three listed applications, say ID 5 to 7, therefore
            // updates row 5. With more rows, each is matched by its new ID.
            return dbStoredObject;
        }
    }
}
