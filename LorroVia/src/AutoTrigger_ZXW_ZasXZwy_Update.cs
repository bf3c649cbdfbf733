/*
 * Produces the SQL definition of an INSTEAD OF UPDATE trigger on ZXW_ZasXZwy, wrapped in a
 * stored-object record with its name, type tag and text. Because the trigger replaces the update,
 * the trigger's own cursor loop writes every INSERTED row back. Its checks apply only to sessions
 * other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting. Each statement that is not rolled
 * back ends with one call to dbo.spTZM_ZapiszZmiane for this table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXW_ZasXZwy_Update
    {
         /// <summary>
         /// The checks run in order, and each refusal raises severity 16, rolls back and returns.
         /// ZXW_ID in the SET list is refused. A NULL ZXW_ZASID, ZXW_ZWYID or ZXW_Ilosc in any row
         /// is refused. When ZXW_ZASID or ZXW_ZWYID is in the SET list, an ID absent from
         /// ZAS_Zasoby or ZWY_ZasobyWyposazenie is refused.
         /// </summary>
         public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject adbObj = new DBStoredObject();

            adbObj._Name = "AutoTrigger_ZXW_ZasXZwy_Update";
            adbObj._Typ = DBStoredObjectTypes.TR;

            // The central-only lock reads the newest STA_Stanowiska row for HOST_NAME() and the
            // TAM_TabeleMetadane row for ZXW_ZasXZwy. When no row is found, the defaults of 1 for
            // central and two-way stop the lock. For each row, the old and new ZASID, ZWYID and
            // Ilosc are compared, and a difference sets the change flag for that row and every
            // later one. The lock then fires when the station is not central, sending is one-way,
            // the table is deletable, data is sent and the activity date is before now plus 11
            // months.
            adbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZXW_ZasXZwy_Update
ON ZXW_ZasXZwy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXW_ZasXZwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXW_ZasXZwy'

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
    IF UPDATE (ZXW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXW_ID FROM INSERTED i WHERE i.ZXW_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXW_ID FROM INSERTED i WHERE i.ZXW_ZWYID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wyposażenie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXW_ID FROM INSERTED i WHERE i.ZXW_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXW_ZASID)
    BEGIN
        IF EXISTS(SELECT i.ZXW_ZASID FROM INSERTED i 
            WHERE ZXW_ZASID IS NOT NULL AND ZXW_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXW_ZWYID)
    BEGIN
        IF EXISTS(SELECT i.ZXW_ZWYID FROM INSERTED i 
            WHERE ZXW_ZWYID IS NOT NULL AND ZXW_ZWYID NOT IN (SELECT ZWY_ID FROM ZWY_ZasobyWyposazenie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZWY_ZasobyWyposazenie.'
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
    WHERE TAM_TabelaNazwa = 'ZXW_ZasXZwy' 

END 

DECLARE 
    @ZXW_ID int, 
    @ZXW_ZASID int, 
    @ZXW_ZWYID int, 
    @ZXW_Ilosc decimal(9, 3) 

DECLARE 
    @ZXW_ID_old int, 
    @ZXW_ZASID_old int, 
    @ZXW_ZWYID_old int, 
    @ZXW_Ilosc_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXW_ID, 
    ZXW_ZASID, 
    ZXW_ZWYID, 
    ZXW_Ilosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXW_ID, 
       @ZXW_ZASID, 
       @ZXW_ZWYID, 
       @ZXW_Ilosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXW_ID_old = ZXW_ID , 
            @ZXW_ZASID_old = ZXW_ZASID , 
            @ZXW_ZWYID_old = ZXW_ZWYID , 
            @ZXW_Ilosc_old = ZXW_Ilosc  
        FROM ZXW_ZasXZwy
        WHERE ZXW_ID = @ZXW_ID

        if (
            @ZXW_ID <> @ZXW_ID_old or 
            @ZXW_ZASID <> @ZXW_ZASID_old or 
            @ZXW_ZWYID <> @ZXW_ZWYID_old or 
            @ZXW_Ilosc <> @ZXW_Ilosc_old 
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
    UPDATE ZXW_ZasXZwy with (ROWLOCK) SET 
       ZXW_ID = @ZXW_ID, 
       ZXW_ZASID = @ZXW_ZASID, 
       ZXW_ZWYID = @ZXW_ZWYID, 
       ZXW_Ilosc = @ZXW_Ilosc 
    WHERE ZXW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXW_ID FROM DELETED) ELSE @ZXW_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXW_ZasXZwy'

END
";

            // The row write takes the one DELETED key for a single-row statement, so an exempt
            // session can move that row to a new ZXW_ID. With two or more rows, each INSERTED row
            // is matched by its own ZXW_ID.
            return adbObj;
        }
        
    }
}
