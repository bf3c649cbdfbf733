/*
 * Builds the stored definition of an INSTEAD OF UPDATE trigger on OXS_OprXSsp and returns it as a
 * DBStoredObject with its name, type and SQL text set. When APP_NAME() is not one of three exempt
 * values, the trigger first checks the whole statement. It rejects a key change, a null OXS_OPRID
 * or OXS_SSPID, and a parent ID missing from OPR_Operatorzy or SSP_StanowiskaSprzedazy. It then
 * reads the calling workstation and the table's TAM_TabeleMetadane row. A cursor over INSERTED may
 * block a row under the branch lock and otherwise writes each row back itself, and
 * spTZM_ZapiszZmiane runs once after the loop.
 */
namespace LorroVia
{

public class AutoTrigger_OXS_OprXSsp_Update
{
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
        // For the three exempt APP_NAME() values, every check, lookup and comparison is skipped.
        // The cursor still writes each INSERTED row as sent, and spTZM_ZapiszZmiane still runs.
        TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
        dbObj._Name = "AutoTrigger_OXS_OprXSsp_Update";
        // UPDATE(OXS_ID) is true whenever OXS_ID appears in the SET list, even with an unchanged
        // value, so such a statement is always rolled back. The parent checks run only for columns
        // named in SET. If no STA_Stanowiska row matches HOST_NAME(), or no metadata row names the
        // table, the preset @runCzyCentrala 1 and @runCzyWysylkaDwukierunkowa 1 keep the lock off.
        // Of several matching workstations, the most recently active one is used.
        dbObj._Typ = TortaDor.DBStoredObjectTypes.TR; // TRIGGER
        // Each INSERTED row is compared with the stored row by ID, field by field. A change to or
        // from NULL also counts as a change. The UPDATE inside the loop writes to the base table
        // and does not re-enter this INSTEAD OF trigger.
        dbObj._Text = @"
CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Update
ON OXS_OprXSsp
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXS_OprXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXS_OprXSsp'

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
    IF UPDATE (OXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXS_ID FROM INSERTED i WHERE i.OXS_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXS_ID FROM INSERTED i WHERE i.OXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXS_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OXS_OPRID FROM INSERTED i 
            WHERE OXS_OPRID IS NOT NULL AND OXS_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXS_SSPID)
    BEGIN
        IF EXISTS(SELECT i.OXS_SSPID FROM INSERTED i 
            WHERE OXS_SSPID IS NOT NULL AND OXS_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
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
    WHERE TAM_TabelaNazwa = 'OXS_OprXSsp' 

END 

DECLARE 
    @OXS_ID bigint, 
    @OXS_OPRID int, 
    @OXS_SSPID int, 
    @OXS_Numer int 

DECLARE 
    @OXS_ID_old bigint, 
    @OXS_OPRID_old int, 
    @OXS_SSPID_old int, 
    @OXS_Numer_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXS_ID, 
    OXS_OPRID, 
    OXS_SSPID, 
    OXS_Numer FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXS_ID, 
       @OXS_OPRID, 
       @OXS_SSPID, 
       @OXS_Numer 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXS_ID_old = OXS_ID , 
            @OXS_OPRID_old = OXS_OPRID , 
            @OXS_SSPID_old = OXS_SSPID , 
            @OXS_Numer_old = OXS_Numer  
        FROM OXS_OprXSsp
        WHERE OXS_ID = @OXS_ID

        if (
            @OXS_ID <> @OXS_ID_old or 
            @OXS_OPRID <> @OXS_OPRID_old or 
            @OXS_SSPID <> @OXS_SSPID_old or 
            (@OXS_Numer <> @OXS_Numer_old or (@OXS_Numer is null and @OXS_Numer_old is not null) or (@OXS_Numer is not null and @OXS_Numer_old is null)) 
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
    UPDATE OXS_OprXSsp with (ROWLOCK) SET 
       OXS_ID = @OXS_ID, 
       OXS_OPRID = @OXS_OPRID, 
       OXS_SSPID = @OXS_SSPID, 
       OXS_Numer = @OXS_Numer 
    WHERE OXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXS_ID FROM DELETED) ELSE @OXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXS_OprXSsp'

END
";

        // The lock needs @runCzyCentrala 0, @runCzyWysylkaDwukierunkowa 0,
        // @runCzyTabelaNieusuwalna 0, @runCzyWysylacDane 1 and the change flag, which is never
        // reset between rows. The date test compares the last activity with now plus 11 months. A
        // date of today, or a null replaced by getdate(), passes it, so only a date at least 11
        // months ahead skips the lock. The final UPDATE matches DELETED's ID when exactly one row
        // was updated and the fetched ID otherwise.
        return dbObj;
    }
    }
}
