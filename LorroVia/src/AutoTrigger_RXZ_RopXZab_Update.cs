using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies an INSTEAD OF UPDATE trigger for RXZ_RopXZab, so no row changes unless the
    /// trigger's own UPDATE at the end runs.
    /// </summary>
    public class AutoTrigger_RXZ_RopXZab_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RXZ_RopXZab_Update";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Calls whose APP_NAME is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip every
            // check and write the rows as sent. Any other caller has the key locked, ROPID, ZABID
            // and Ilosc required, both links checked, and the head-office rule applied. The site
            // flags start permissive (head office, two-way sending), so a host with no
            // STA_Stanowiska row or a table with no TAM_TabeleMetadane row is never refused as a
            // branch. Inside the loop the flag for a changed field is never reset, so once one row
            // differs, every later row is judged as changed too. The activity date test passes for
            // any date earlier than eleven months ahead, so in practice it never stops the
            // refusal. Rows are written one at a time by RXZ_ID, and spTZM_ZapiszZmiane runs once
            // per statement after the cursor is closed.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXZ_RopXZab_Update
ON RXZ_RopXZab
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXZ_RopXZab'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXZ_RopXZab'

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
    IF UPDATE (RXZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i WHERE i.RXZ_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i WHERE i.RXZ_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i WHERE i.RXZ_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXZ_ROPID)
    BEGIN
        IF EXISTS(SELECT i.RXZ_ROPID FROM INSERTED i 
            WHERE RXZ_ROPID IS NOT NULL AND RXZ_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXZ_ZABID)
    BEGIN
        IF EXISTS(SELECT i.RXZ_ZABID FROM INSERTED i 
            WHERE RXZ_ZABID IS NOT NULL AND RXZ_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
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
    WHERE TAM_TabelaNazwa = 'RXZ_RopXZab' 

END 

DECLARE 
    @RXZ_ID int, 
    @RXZ_ROPID int, 
    @RXZ_ZABID int, 
    @RXZ_Ilosc decimal(9, 3) 

DECLARE 
    @RXZ_ID_old int, 
    @RXZ_ROPID_old int, 
    @RXZ_ZABID_old int, 
    @RXZ_Ilosc_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXZ_ID, 
    RXZ_ROPID, 
    RXZ_ZABID, 
    RXZ_Ilosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXZ_ID, 
       @RXZ_ROPID, 
       @RXZ_ZABID, 
       @RXZ_Ilosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXZ_ID_old = RXZ_ID , 
            @RXZ_ROPID_old = RXZ_ROPID , 
            @RXZ_ZABID_old = RXZ_ZABID , 
            @RXZ_Ilosc_old = RXZ_Ilosc  
        FROM RXZ_RopXZab
        WHERE RXZ_ID = @RXZ_ID

        if (
            @RXZ_ID <> @RXZ_ID_old or 
            @RXZ_ROPID <> @RXZ_ROPID_old or 
            @RXZ_ZABID <> @RXZ_ZABID_old or 
            @RXZ_Ilosc <> @RXZ_Ilosc_old 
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
    UPDATE RXZ_RopXZab with (ROWLOCK) SET 
       RXZ_ID = @RXZ_ID, 
       RXZ_ROPID = @RXZ_ROPID, 
       RXZ_ZABID = @RXZ_ZABID, 
       RXZ_Ilosc = @RXZ_Ilosc 
    WHERE RXZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXZ_ID FROM DELETED) ELSE @RXZ_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXZ_RopXZab'

END
";

            // The returned object carries only the name, the type and the script. The script text
            // is kept exactly as written.
            return _DBStoredObject;
        }
    }
}
