/*
 * Supplies, as a DBStoredObject of type TR, the text of a SQL Server INSTEAD OF DELETE trigger on
 * DXL_DORxLOK. Unless APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting, the trigger
 * reads the newest STA row for HOST_NAME() and the TAM metadata row for the table. It rejects the
 * delete with severity 16 and a rollback when the workstation is not headquarters, the table is
 * one-way, deletable and sends data, and the activity date is before now plus 11 months. Otherwise
 * it deletes the DELETED IDs itself and records the change through spTZM_ZapiszZmiane.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_DXL_DORxLOK_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DXL_DORxLOK_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // When a lookup finds nothing, the declared defaults decide the outcome. With no STA
            // row for the host, @runCzyCentrala stays 1. With no TAM row, the table counts as
            // two-way. Either case lets the delete through.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_DXL_DORxLOK_Delete
ON DXL_DORxLOK
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DXL_DORxLOK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DXL_DORxLOK'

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
    WHERE TAM_TabelaNazwa = 'DXL_DORxLOK' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM DXL_DORxLOK WHERE DXL_ID IN (SELECT d.DXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'DXL_DORxLOK'

END
";
            return dbObj;
        }
    }
}
