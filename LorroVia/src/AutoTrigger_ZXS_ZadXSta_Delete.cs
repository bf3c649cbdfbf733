/*
 * Builds the definition of an INSTEAD OF DELETE trigger on ZXS_ZadXSta and returns it as a
 * stored-object record holding a name, a type tag and the SQL text. The trigger makes one check
 * per statement, then deletes every row listed in DELETED and calls dbo.spTZM_ZapiszZmiane with
 * the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXS_ZadXSta_Delete
    {
         public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject adbObj = new DBStoredObject();

            adbObj._Name = "AutoTrigger_ZXS_ZadXSta_Delete";
            adbObj._Typ = DBStoredObjectTypes.TR;

            // The change flag starts at 1 here, so any delete counts as a change and no per-row
            // comparison is made. For sessions other than ZALTARENSerwis, ZALTARENSerwisApp and
            // SQLRemoting, the station and table settings are read. The whole delete is then
            // refused with a rollback when the station is not central, sending is one-way, the
            // table is deletable, data is sent and the activity date is before now plus 11 months.
            // A missing settings row leaves the central and two-way defaults at 1, so the delete
            // goes ahead.
            adbObj._Text = @"
CREATE TRIGGER AutoTrigger_ZXS_ZadXSta_Delete
ON ZXS_ZadXSta
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXS_ZadXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXS_ZadXSta'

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
    WHERE TAM_TabelaNazwa = 'ZXS_ZadXSta' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXS_ZadXSta WHERE ZXS_ID IN (SELECT d.ZXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXS_ZadXSta'

END
";

            return adbObj;
        }
        
    }
}
