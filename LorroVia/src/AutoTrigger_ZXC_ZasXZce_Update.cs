/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on ZXC_ZasXZce as a stored object with
 * name, type and SQL text. For connections outside the three listed service names, the trigger
 * first refuses key changes, nulls in ZXC_ZASID or ZXC_ZCEID, and links to missing ZAS_Zasoby or
 * ZCE_ZasobyCechy rows, then reads workstation and table metadata. A cursor over INSERTED compares
 * each row with its stored version, applies the head-office rule and writes the row back.
 * spTZM_ZapiszZmiane is called once after the loop.
 */
namespace LorroVia
{
    public class AutoTrigger_ZXC_ZasXZce_Update
    {
        /// <summary>
        /// Generuje obiekt ze skryptem
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // IF UPDATE(ZXC_ID) is true whenever the column appears in the SET list, even with an
            // unchanged value, so such a statement is refused for non-service connections. The two
            // link checks run only when their column is in the SET list, while the null checks
            // look at every updated row.
            TortaDor.DBStoredObject newStoredObject = new TortaDor.DBStoredObject();

            newStoredObject._Name = "AutoTrigger_ZXC_ZasXZce_Update";
            // The change flag starts at 0 here, unlike in the insert and delete triggers, and is
            // set to 1 by the first row whose ID, ZXC_ZASID or ZXC_ZCEID differs from the stored
            // row. It is never reset, so every later row in the same statement counts as changed
            // too. Example: on a branch workstation with metadata 0/0/1, setting ZXC_ZCEID from 5
            // to 7 raises the error, while rewriting 5 as 5 passes.
            newStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // The final UPDATE finds its target row by the ZXC_ID from DELETED when the statement
            // touched one row, and by the new ZXC_ID otherwise. Service connections skip the
            // comparison and the check and go straight to this UPDATE. A comparison with a NULL
            // stored value is unknown, so it does not set the flag.
            newStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXC_ZasXZce_Update
ON ZXC_ZasXZce
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXC_ZasXZce'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXC_ZasXZce'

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
    IF UPDATE (ZXC_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXC_ID FROM INSERTED i WHERE i.ZXC_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXC_ID FROM INSERTED i WHERE i.ZXC_ZCEID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cecha zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXC_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZXC_ZASID FROM INSERTED i 
            WHERE ZXC_ZASID IS NOT NULL AND ZXC_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXC_ZCEID)
    BEGIN
        IF EXISTS(SELECT i.ZXC_ZCEID FROM INSERTED i 
            WHERE ZXC_ZCEID IS NOT NULL AND ZXC_ZCEID NOT IN (SELECT ZCE_ID FROM ZCE_ZasobyCechy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZCE_ZasobyCechy.'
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
    WHERE TAM_TabelaNazwa = 'ZXC_ZasXZce' 

END 

DECLARE 
    @ZXC_ID int, 
    @ZXC_ZASID int, 
    @ZXC_ZCEID int 

DECLARE 
    @ZXC_ID_old int, 
    @ZXC_ZASID_old int, 
    @ZXC_ZCEID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXC_ID, 
    ZXC_ZASID, 
    ZXC_ZCEID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXC_ID, 
       @ZXC_ZASID, 
       @ZXC_ZCEID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXC_ID_old = ZXC_ID , 
            @ZXC_ZASID_old = ZXC_ZASID , 
            @ZXC_ZCEID_old = ZXC_ZCEID  
        FROM ZXC_ZasXZce
        WHERE ZXC_ID = @ZXC_ID

        if (
            @ZXC_ID <> @ZXC_ID_old or 
            @ZXC_ZASID <> @ZXC_ZASID_old or 
            @ZXC_ZCEID <> @ZXC_ZCEID_old 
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
    UPDATE ZXC_ZasXZce with (ROWLOCK) SET 
       ZXC_ID = @ZXC_ID, 
       ZXC_ZASID = @ZXC_ZASID, 
       ZXC_ZCEID = @ZXC_ZCEID 
    WHERE ZXC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXC_ID FROM DELETED) ELSE @ZXC_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXC_ZasXZce'

END
";

            return newStoredObject;
        }
    }
}
