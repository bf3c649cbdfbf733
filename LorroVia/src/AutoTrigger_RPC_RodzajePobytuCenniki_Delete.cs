/*
 * Returns a DBStoredObject holding an INSTEAD OF DELETE trigger for RPC_RodzajePobytuCenniki.
 * Because the trigger replaces the delete, rows disappear only through its own DELETE at the end.
 * A refused delete raises a severity 16 error and rolls back the caller's transaction. A
 * successful delete calls spTZM_ZapiszZmiane once with the table name.
 */
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RPC_RodzajePobytuCenniki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _DBStoredObject = new DBStoredObject();
            _DBStoredObject._Name = @"AutoTrigger_RPC_RodzajePobytuCenniki_Delete";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Callers named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip both checks. For
            // other callers the changed-field flag starts at 1, so every delete counts as a
            // change. Refusal then needs the host's newest STA_Stanowiska row to mark a branch and
            // the TAM_TabeleMetadane flags to block it. A host with no workstation row keeps the
            // head-office default and is never refused. Deleting IDs 1 and 5 together rolls back
            // both, because RPC_ID 1 is protected.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RPC_RodzajePobytuCenniki_Delete
ON RPC_RodzajePobytuCenniki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RPC_RodzajePobytuCenniki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RPC_RodzajePobytuCenniki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.RPC_ID FROM DELETED d WHERE RPC_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM RPC_RodzajePobytuCenniki WHERE RPC_ID IN (SELECT d.RPC_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RPC_RodzajePobytuCenniki'

END
";

            return _DBStoredObject;
        }
    }
}
