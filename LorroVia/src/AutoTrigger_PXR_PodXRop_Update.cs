/*
 * Produces the definition of a SQL Server INSTEAD OF UPDATE trigger on PXR_PodXRop as a
 * TortaDor.DBStoredObject holding a name, a trigger type and the CREATE TRIGGER text. The trigger
 * validates the update, applies it itself row by row through a cursor over INSERTED, and finally
 * calls dbo.spTZM_ZapiszZmiane for the table. When APP_NAME() is S4HSerwis, S4HSerwisApp or
 * SQLRemoting, all validation is skipped and rows are written unchecked.
 */
using System.Data.SqlClient;

namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory; no instance state is kept.
    /// </summary>
    public class AutoTrigger_PXR_PodXRop_Update
    {
        /// <summary>
        /// Builds a new object on every call, so each caller gets its own instance.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbStoredObject = new TortaDor.DBStoredObject();
// This name equals the one in the CREATE TRIGGER statement below; keep both in step when renaming.
dbStoredObject._Name = "AutoTrigger_PXR_PodXRop_Update";
// Because the trigger is INSTEAD OF, the table changes only through the UPDATE inside its cursor
// loop. That UPDATE matches on DELETED's PXR_ID when exactly one row was updated, otherwise on the
// new PXR_ID, which equals the old one for checked sessions since key changes are refused.
dbStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
// The trigger rolls back with severity 16 on any PXR_ID change, on a null PXR_ROPID or PXR_PODID,
// or on an ID missing from ROP_RodzajePobytu or POD_PomieszczeniaDodatkowe. Station flags come
// from the most recently active STA_Stanowiska row for HOST_NAME(); if none matches,
// @runCzyCentrala stays 1 and the central-only rule cannot fire. That rule blocks a row only if
// the station is not central, the table is one-way, deletable and sent, a column differs from the
// stored row, and last activity is before eleven months from now.
dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_PXR_PodXRop_Update
ON PXR_PodXRop
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXR_PodXRop'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXR_PodXRop'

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
    IF UPDATE (PXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXR_ID FROM INSERTED i WHERE i.PXR_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXR_ID FROM INSERTED i WHERE i.PXR_PODID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PXR_ROPID)
    BEGIN
        IF EXISTS(SELECT i.PXR_ROPID FROM INSERTED i 
            WHERE PXR_ROPID IS NOT NULL AND PXR_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PXR_PODID)
    BEGIN
        IF EXISTS(SELECT i.PXR_PODID FROM INSERTED i 
            WHERE PXR_PODID IS NOT NULL AND PXR_PODID NOT IN (SELECT POD_ID FROM POD_PomieszczeniaDodatkowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POD_PomieszczeniaDodatkowe.'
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
    WHERE TAM_TabelaNazwa = 'PXR_PodXRop' 

END 

DECLARE 
    @PXR_ID int, 
    @PXR_ROPID int, 
    @PXR_PODID int 

DECLARE 
    @PXR_ID_old int, 
    @PXR_ROPID_old int, 
    @PXR_PODID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PXR_ID, 
    PXR_ROPID, 
    PXR_PODID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PXR_ID, 
       @PXR_ROPID, 
       @PXR_PODID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PXR_ID_old = PXR_ID , 
            @PXR_ROPID_old = PXR_ROPID , 
            @PXR_PODID_old = PXR_PODID  
        FROM PXR_PodXRop
        WHERE PXR_ID = @PXR_ID

        if (
            @PXR_ID <> @PXR_ID_old or 
            @PXR_ROPID <> @PXR_ROPID_old or 
            @PXR_PODID <> @PXR_PODID_old 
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
    UPDATE PXR_PodXRop with (ROWLOCK) SET 
       PXR_ID = @PXR_ID, 
       PXR_ROPID = @PXR_ROPID, 
       PXR_PODID = @PXR_PODID 
    WHERE PXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PXR_ID FROM DELETED) ELSE @PXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PXR_PodXRop'

END
";
            // The method runs no SQL; it only returns the description.
            return dbStoredObject;
        }
    }
}
