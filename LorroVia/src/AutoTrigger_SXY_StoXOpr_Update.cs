/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on SXY_StoXOpr. For clients outside the
 * three listed APP_NAME values, it first validates the whole INSERTED set: no key change, no NULL
 * operator or table ID, and any updated foreign keys must exist in OPR_Operatorzy and STO_Stoliki.
 * It then loads workstation and metadata flags as the delete triggers do and walks INSERTED row by
 * row with a cursor. It rolls back if a changed row may only be edited at the central node, and
 * otherwise writes each row back itself before calling spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SXY_StoXOpr_Update
{
    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject dbso = new DBStoredObject();
        dbso._Name = "AutoTrigger_SXY_StoXOpr_Update";
        dbso._Typ = DBStoredObjectTypes.TR;
        // UPDATE(col) is true whenever a column appears in the SET list, even if its value stays
        // the same, so setting SXY_ID to its own value still fails the key check.
        // @runCzyBylaZmianaIstotnychPol starts at 0 here, unlike in the delete triggers, and is
        // set to 1 only when a compared column differs. For example, old SXY_OPRID 3 with new 4
        // sets it, while new 3 leaves it at 0 and the central-node test cannot fire. Old values
        // are read from SXY_StoXOpr itself, which still holds them because an INSTEAD OF trigger
        // runs before any change.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SXY_StoXOpr_Update
ON SXY_StoXOpr
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXY_StoXOpr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXY_StoXOpr'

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
    IF UPDATE (SXY_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXY_ID FROM INSERTED i WHERE i.SXY_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXY_ID FROM INSERTED i WHERE i.SXY_STOID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stolik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXY_OPRID)
    BEGIN
        IF EXISTS(SELECT i.SXY_OPRID FROM INSERTED i 
            WHERE SXY_OPRID IS NOT NULL AND SXY_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXY_STOID)
    BEGIN
        IF EXISTS(SELECT i.SXY_STOID FROM INSERTED i 
            WHERE SXY_STOID IS NOT NULL AND SXY_STOID NOT IN (SELECT STO_ID FROM STO_Stoliki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STO_Stoliki.'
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
    WHERE TAM_TabelaNazwa = 'SXY_StoXOpr' 

END 

DECLARE 
    @SXY_ID int, 
    @SXY_OPRID int, 
    @SXY_STOID int 

DECLARE 
    @SXY_ID_old int, 
    @SXY_OPRID_old int, 
    @SXY_STOID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXY_ID, 
    SXY_OPRID, 
    SXY_STOID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXY_ID, 
       @SXY_OPRID, 
       @SXY_STOID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXY_ID_old = SXY_ID , 
            @SXY_OPRID_old = SXY_OPRID , 
            @SXY_STOID_old = SXY_STOID  
        FROM SXY_StoXOpr
        WHERE SXY_ID = @SXY_ID

        if (
            @SXY_ID <> @SXY_ID_old or 
            @SXY_OPRID <> @SXY_OPRID_old or 
            @SXY_STOID <> @SXY_STOID_old 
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
    UPDATE SXY_StoXOpr with (ROWLOCK) SET 
       SXY_ID = @SXY_ID, 
       SXY_OPRID = @SXY_OPRID, 
       SXY_STOID = @SXY_STOID 
    WHERE SXY_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXY_ID FROM DELETED) ELSE @SXY_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXY_StoXOpr'

END
";
        // The returned script's write-back UPDATE targets the old SXY_ID from DELETED when exactly
        // one row is updated. A one-row key change, which only the three listed APP_NAME values
        // can make, therefore still finds its row; with several rows the UPDATE matches the new
        // SXY_ID. Because this UPDATE is issued inside the INSTEAD OF trigger, it does not fire
        // the trigger again.
        return dbso;
    }
}
}
