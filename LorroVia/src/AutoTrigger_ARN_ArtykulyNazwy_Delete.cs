/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on ARN_ArtykulyNazwy. A caller whose
 * APP_NAME() is not one of the three listed names first has this host's workstation row and the
 * table's TAM_TabeleMetadane flags checked, and may be stopped with an error and a rollback.
 * Otherwise the trigger deletes the rows itself and then calls spTZM_ZapiszZmiane with the table
 * name.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_ARN_ArtykulyNazwy_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
            StoredObject._Name = "AutoTrigger_ARN_ArtykulyNazwy_Delete";
            StoredObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger replaces the delete, rows go only through the explicit DELETE
            // ... IN DELETED. The defaults set before the lookups (central 1, two-way 1,
            // non-deletable 0, send data 1) stay in force when a lookup finds no row. So a host
            // with no STA_Stanowiska row keeps central = 1 and is never blocked. A block needs a
            // non-central station, one-way sending, a deletable table, data sending on, and an
            // activity date before eleven months from now.
            StoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ARN_ArtykulyNazwy_Delete
ON ARN_ArtykulyNazwy
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ARN_ArtykulyNazwy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ARN_ArtykulyNazwy'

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
    WHERE TAM_TabelaNazwa = 'ARN_ArtykulyNazwy' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ARN_ArtykulyNazwy WHERE ARN_ID IN (SELECT d.ARN_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ARN_ArtykulyNazwy'

END
";
			
			return StoredObject;
        }
    }
};
