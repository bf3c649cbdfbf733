/*
 * Builds the description of an INSTEAD OF UPDATE trigger for ZTV_ZasobyTelewizory, so the
 * submitted UPDATE never touches the table and the trigger writes each row itself. For ordinary
 * connections it first validates the whole INSERTED set, then reads the calling workstation's
 * branch flags and the table's metadata flags. A local cursor then walks INSERTED, compares each
 * row with the stored one, may reject the batch as a headquarters-only change, writes the row back
 * and logs it. After the loop the change is recorded once per statement through
 * spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    /// <summary>
    /// Holds only the factory below; the trigger's behaviour lives in the SQL text it returns.
    /// </summary>
    public class AutoTrigger_ZTV_ZasobyTelewizory_Update
    {
        /// <summary>
        /// Returns a new object on each call. The SQL's checks stop at the first failing rule, in
        /// this order: key in the SET list, NULL name, empty name, NULL identifier, unknown
        /// ZAS_Zasoby link, unknown POD_PomieszczeniaDodatkowe link. UPDATE(col) is true whenever
        /// the column is in the SET list, so even setting ZTV_ID to its current value is refused.
        /// LEN ignores trailing spaces, so a name of only spaces fails the empty check. NULL links
        /// pass the link checks.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Each rejection raises severity 16 and runs ROLLBACK TRAN inside the trigger, which
            // undoes the caller's whole transaction; a rejection at the headquarters block also
            // undoes rows already written earlier in the cursor loop.
            var obj = new TortaDor.DBStoredObject();
            // Without a TAM_TabeleMetadane row for the table the defaults stay (two-way send 1,
            // non-deletable 0, send data 1), and since the block needs two-way send 0 it cannot
            // fire. The workstation lookup takes the row with the latest activity for HOST_NAME()
            // and turns a NULL activity date into now, which always passes the
            // under-now-plus-11-months test.
            obj._Name = @"AutoTrigger_ZTV_ZasobyTelewizory_Update";
            // The write-back's WHERE uses DELETED's ID when exactly one row was updated, otherwise
            // the row's own INSERTED ID. Example: a service connection changes one row's ZTV_ID
            // from 5 to 7; DELETED holds 5, so row 5 is updated and gets ID 7.
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Checks and the branch lookup run only when APP_NAME() is none of the three service
            // names, so those connections skip validation, the headquarters block and logging but
            // still get the write-back and spTZM_ZapiszZmiane. The old row is read from the table
            // before the UPDATE, because in an INSTEAD OF trigger the table still holds the pre-
            // update values. @runCzyBylaZmianaIstotnychPol is never reset inside the loop, so
            // once one row changes, every later row in the batch counts as changed. A change to
            // or from NULL also counts as a change. If no workstation row matches HOST_NAME(),
            // @runCzyCentrala keeps its default of 1 and the block never fires. The block needs
            // the branch flags all 0, the send flag 1, and a last activity before now plus 11
            // months. The log text concatenates ZTV_Nazwa, which the checks keep non-null.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZTV_ZasobyTelewizory_Update
ON ZTV_ZasobyTelewizory
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZTV_ZasobyTelewizory'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZTV_ZasobyTelewizory'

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
    IF UPDATE (ZTV_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZTV_ID FROM INSERTED i WHERE i.ZTV_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZTV_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZTV_ID FROM INSERTED i WHERE LEN(i.ZTV_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZTV_ID FROM INSERTED i WHERE i.ZTV_Identyfikator IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Identyfkator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZTV_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZTV_ZASID FROM INSERTED i 
            WHERE ZTV_ZASID IS NOT NULL AND ZTV_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZTV_PODID)
    BEGIN
        IF EXISTS(SELECT i.ZTV_PODID FROM INSERTED i 
            WHERE ZTV_PODID IS NOT NULL AND ZTV_PODID NOT IN (SELECT POD_ID FROM POD_PomieszczeniaDodatkowe))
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
    WHERE TAM_TabelaNazwa = 'ZTV_ZasobyTelewizory' 

END 

DECLARE 
    @ZTV_ID int, 
    @ZTV_Nazwa nvarchar(50), 
    @ZTV_Identyfikator nvarchar(50), 
    @ZTV_ZASID int, 
    @ZTV_PODID int 

DECLARE 
    @ZTV_ID_old int, 
    @ZTV_Nazwa_old nvarchar(50), 
    @ZTV_Identyfikator_old nvarchar(50), 
    @ZTV_ZASID_old int, 
    @ZTV_PODID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZTV_ID, 
    ZTV_Nazwa, 
    ZTV_Identyfikator, 
    ZTV_ZASID, 
    ZTV_PODID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZTV_ID, 
       @ZTV_Nazwa, 
       @ZTV_Identyfikator, 
       @ZTV_ZASID, 
       @ZTV_PODID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZTV_ID_old = ZTV_ID , 
            @ZTV_Nazwa_old = ZTV_Nazwa , 
            @ZTV_Identyfikator_old = ZTV_Identyfikator , 
            @ZTV_ZASID_old = ZTV_ZASID , 
            @ZTV_PODID_old = ZTV_PODID  
        FROM ZTV_ZasobyTelewizory
        WHERE ZTV_ID = @ZTV_ID

        if (
            @ZTV_ID <> @ZTV_ID_old or 
            @ZTV_Nazwa <> @ZTV_Nazwa_old or 
            @ZTV_Identyfikator <> @ZTV_Identyfikator_old or 
            (@ZTV_ZASID <> @ZTV_ZASID_old or (@ZTV_ZASID is null and @ZTV_ZASID_old is not null) or (@ZTV_ZASID is not null and @ZTV_ZASID_old is null)) or 
            (@ZTV_PODID <> @ZTV_PODID_old or (@ZTV_PODID is null and @ZTV_PODID_old is not null) or (@ZTV_PODID is not null and @ZTV_PODID_old is null)) 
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
    UPDATE ZTV_ZasobyTelewizory with (ROWLOCK) SET 
       ZTV_ID = @ZTV_ID, 
       ZTV_Nazwa = @ZTV_Nazwa, 
       ZTV_Identyfikator = @ZTV_Identyfikator, 
       ZTV_ZASID = @ZTV_ZASID, 
       ZTV_PODID = @ZTV_PODID 
    WHERE ZTV_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZTV_ID FROM DELETED) ELSE @ZTV_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZTV_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZTV_ID,
            @LOG_Tabela = 'ZTV_ZasobyTelewizory',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZTV_ZasobyTelewizory'

END
";

            // Logging runs per row after its write-back, with @runOPRID and @runSTAID NULL when no
            // workstation matched. spTZM_ZapiszZmiane runs once after the cursor is closed, for
            // every connection, even when the UPDATE matched no rows.
            return obj;

        }
    }
}
