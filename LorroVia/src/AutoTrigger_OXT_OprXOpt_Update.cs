/*
 * Produces a DBStoredObject holding an INSTEAD OF UPDATE trigger for OXT_OprXOpt, which therefore
 * has to write the new values itself. For other callers the trigger first validates the whole
 * INSERTED set: no key change, no null OXT_OPRID or OXT_OPTID, and changed references must exist
 * in OPR_Operatorzy and OPT_OperatorzyTypy. Any failure raises an error and rolls back. It then
 * loads the workstation and metadata flags, walks INSERTED with a cursor applying the central-only
 * rule per row, updates each row, and finally calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for OXT_OprXOpt. Callers that identify as
    /// ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every check and only have their rows
    /// written through, so sync traffic is never refused here.
    /// </summary>
    public class AutoTrigger_OXT_OprXOpt_Update
    {
        /// <summary>
        /// When the workstation or metadata lookup finds no row, the defaults (central 1, two-way
        /// 1) keep the central-only rule off. The sync callers skip the lookups and per-row checks,
        /// but their rows are still written and logged.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXT_OprXOpt_Update";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // In the cursor the stored row is read by the incoming OXT_ID and compared with the
            // new values. Any difference sets the significant-change flag, which starts at 0 and
            // is never reset, so after one differing row every later row also counts as changed.
            // Example: on a non-central workstation with one-way, removable, sent metadata,
            // changing OXT_OPRID from 3 to 4 raises the error, while rewriting identical values
            // passes.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXT_OprXOpt_Update
ON OXT_OprXOpt
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXT_OprXOpt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXT_OprXOpt'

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
    IF UPDATE (OXT_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXT_ID FROM INSERTED i WHERE i.OXT_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXT_ID FROM INSERTED i WHERE i.OXT_OPTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ zadania do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXT_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OXT_OPRID FROM INSERTED i 
            WHERE OXT_OPRID IS NOT NULL AND OXT_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXT_OPTID)
    BEGIN
        IF EXISTS(SELECT i.OXT_OPTID FROM INSERTED i 
            WHERE OXT_OPTID IS NOT NULL AND OXT_OPTID NOT IN (SELECT OPT_ID FROM OPT_OperatorzyTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPT_OperatorzyTypy.'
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
    WHERE TAM_TabelaNazwa = 'OXT_OprXOpt' 

END 

DECLARE 
    @OXT_ID int, 
    @OXT_OPRID int, 
    @OXT_OPTID tinyint 

DECLARE 
    @OXT_ID_old int, 
    @OXT_OPRID_old int, 
    @OXT_OPTID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXT_ID, 
    OXT_OPRID, 
    OXT_OPTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXT_ID, 
       @OXT_OPRID, 
       @OXT_OPTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXT_ID_old = OXT_ID , 
            @OXT_OPRID_old = OXT_OPRID , 
            @OXT_OPTID_old = OXT_OPTID  
        FROM OXT_OprXOpt
        WHERE OXT_ID = @OXT_ID

        if (
            @OXT_ID <> @OXT_ID_old or 
            @OXT_OPRID <> @OXT_OPRID_old or 
            @OXT_OPTID <> @OXT_OPTID_old 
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
    UPDATE OXT_OprXOpt with (ROWLOCK) SET 
       OXT_ID = @OXT_ID, 
       OXT_OPRID = @OXT_OPRID, 
       OXT_OPTID = @OXT_OPTID 
    WHERE OXT_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXT_ID FROM DELETED) ELSE @OXT_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXT_OprXOpt'

END
";
            // The write-back matches on the DELETED OXT_ID when exactly one row is updated, so a
            // single-row key change by a sync caller still finds the original row. With several
            // rows, each is matched by its INSERTED OXT_ID.
            return dbStoredObject;
        }
    }
}
