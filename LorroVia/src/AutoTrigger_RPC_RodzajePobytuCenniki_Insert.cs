using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the stored definition of an INSTEAD OF INSERT trigger on RPC_RodzajePobytuCenniki, so
    /// rows reach the table only through the trigger's own INSERT inside its cursor loop.
    /// </summary>
    public class AutoTrigger_RPC_RodzajePobytuCenniki_Insert
    {
        /// <summary>
        /// The SQL rejects a batch when any row reuses an existing RPC_ID, leaves RPC_ROPID,
        /// RPC_CENID or RPC_Data null, or points at a missing ROP_RodzajePobytu or CEN_Cenniki row.
        /// Connections whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip all
        /// these checks and go straight to the insert loop.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // The name must match the CREATE TRIGGER name inside _Text.
            obj._Name = "AutoTrigger_RPC_RodzajePobytuCenniki_Insert";
            obj._Typ = DBStoredObjectTypes.TR;
            // The headquarters rule raises an error only when the workstation found by HOST_NAME()
            // has VSSP_CzyCentrala = 0 and the table's TAM_TabeleMetadane row allows one-way
            // sending only. If no workstation or metadata row is found, the defaults set first
            // (central = 1, two-way = 1) let the insert through. A row with RPC_ID null or <= 0
            // gets a new id from spPodajIDDlaTabeli, and any other value is kept. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. spTZM_ZapiszZmiane runs once per statement, after the loop.
            obj._Text =  @"
CREATE TRIGGER AutoTrigger_RPC_RodzajePobytuCenniki_Insert
ON RPC_RodzajePobytuCenniki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPC_RodzajePobytuCenniki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPC_RodzajePobytuCenniki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.RPC_ID FROM INSERTED i, RPC_RodzajePobytuCenniki x WHERE i.RPC_ID = x.RPC_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPC_ID FROM INSERTED i WHERE i.RPC_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RPC_ROPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPC_ID FROM INSERTED i WHERE i.RPC_CENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RPC_CENID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RPC_ID FROM INSERTED i WHERE i.RPC_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RPC_Data.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RPC_ROPID FROM INSERTED i 
        WHERE RPC_ROPID IS NOT NULL AND RPC_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RPC_CENID FROM INSERTED i 
        WHERE RPC_CENID IS NOT NULL AND RPC_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'RPC_RodzajePobytuCenniki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RPC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RPC_ID FROM #RPC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RPC_RodzajePobytuCenniki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RPC_RodzajePobytuCenniki with (ROWLOCK) (
       RPC_ID, 
       RPC_ROPID, 
       RPC_CENID, 
       RPC_Data ) 
    SELECT
       @ustalony_id, 
       RPC_ROPID, 
       RPC_CENID, 
       RPC_Data 
    FROM #RPC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RPC_RodzajePobytuCenniki'

END
";
            return obj;
        }
    }
}
