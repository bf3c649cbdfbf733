/*
 * Describes an INSTEAD OF UPDATE trigger on RXP_RopXPos that writes each changed row itself, one
 * cursor step per row of INSERTED. For callers whose APP_NAME() is not one of the three service
 * names, it first refuses key changes, null RXP_ROPID or RXP_POSID, and IDs missing from
 * ROP_RodzajePobytu or POS_Posilki, then reads the workstation and table metadata. In the loop,
 * old and new values decide whether the head-office lock applies. spTZM_ZapiszZmiane runs once
 * after the loop.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia 
{
    /// <summary>
    /// ROLLBACK TRAN after each RAISERROR ends the caller's whole transaction, undoing rows already
    /// written by earlier cursor steps, and RETURN stops the trigger before spTZM_ZapiszZmiane
    /// runs.
    /// </summary>
    public class AutoTrigger_RXP_RopXPos_Update
    {
        /// <summary>
        /// The existence checks run only when UPDATE(column) is true, that is, when the column is
        /// in the SET list even if its value is unchanged; the null checks look at every row of
        /// INSERTED regardless. UPDATE(RXP_ID) likewise refuses a statement that sets the ID to its
        /// own value.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 at the first row whose new
            // values differ from the stored ones; it is not reset, so later rows meet the lock
            // check with it still 1. The final UPDATE matches on DELETED's ID when exactly one row
            // changed, else on the new ID: a service app changing row 5 to ID 7 runs SET RXP_ID =
            // 7 WHERE RXP_ID = 5.
            return new DBStoredObject()
            {
                _Name = "AutoTrigger_RXP_RopXPos_Update",
                _Typ = DBStoredObjectTypes.TR,
                _Text = 
@"
CREATE TRIGGER AutoTrigger_RXP_RopXPos_Update
ON RXP_RopXPos
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXP_RopXPos'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXP_RopXPos'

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
    IF UPDATE (RXP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXP_ID FROM INSERTED i WHERE i.RXP_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXP_ID FROM INSERTED i WHERE i.RXP_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Posiłek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXP_ROPID)
    BEGIN
        IF EXISTS(SELECT i.RXP_ROPID FROM INSERTED i 
            WHERE RXP_ROPID IS NOT NULL AND RXP_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXP_POSID)
    BEGIN
        IF EXISTS(SELECT i.RXP_POSID FROM INSERTED i 
            WHERE RXP_POSID IS NOT NULL AND RXP_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'RXP_RopXPos' 

END 

DECLARE 
    @RXP_ID int, 
    @RXP_ROPID int, 
    @RXP_POSID tinyint 

DECLARE 
    @RXP_ID_old int, 
    @RXP_ROPID_old int, 
    @RXP_POSID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXP_ID, 
    RXP_ROPID, 
    RXP_POSID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXP_ID, 
       @RXP_ROPID, 
       @RXP_POSID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXP_ID_old = RXP_ID , 
            @RXP_ROPID_old = RXP_ROPID , 
            @RXP_POSID_old = RXP_POSID  
        FROM RXP_RopXPos
        WHERE RXP_ID = @RXP_ID

        if (
            @RXP_ID <> @RXP_ID_old or 
            @RXP_ROPID <> @RXP_ROPID_old or 
            @RXP_POSID <> @RXP_POSID_old 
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
    UPDATE RXP_RopXPos with (ROWLOCK) SET 
       RXP_ID = @RXP_ID, 
       RXP_ROPID = @RXP_ROPID, 
       RXP_POSID = @RXP_POSID 
    WHERE RXP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXP_ID FROM DELETED) ELSE @RXP_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXP_RopXPos'

END
"
            };
        }
    }
}
