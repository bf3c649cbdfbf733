/*
 * Builds the INSTEAD OF DELETE trigger for IXR_IspXRoz, which performs the delete itself after one
 * check. Sessions whose APP_NAME() is not one of the three listed names look up their workstation
 * by HOST_NAME() and the table's TAM_TabeleMetadane flags. If the change counts as central-only,
 * they are refused with a rollback. Every session that passes then deletes the rows listed in
 * DELETED and records the change with spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_IXR_IspXRoz_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objTrg = new DBStoredObject();
            objTrg._Name = "AutoTrigger_IXR_IspXRoz_Delete";
            objTrg._Typ = DBStoredObjectTypes.TR;
            // Refusal needs a non-central station, a table that is neither two-way nor
            // non-deletable, sending enabled, and a last activity date before eleven months from
            // now; the significant-change flag is fixed at 1. A host with no matching STA row
            // keeps @runCzyCentrala at 1, so it is never refused.
            objTrg._Text = @"
CREATE TRIGGER AutoTrigger_IXR_IspXRoz_Delete
ON IXR_IspXRoz
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXR_IspXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXR_IspXRoz'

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
    WHERE TAM_TabelaNazwa = 'IXR_IspXRoz' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM IXR_IspXRoz WHERE IXR_ID IN (SELECT d.IXR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'IXR_IspXRoz'

END
";
            return objTrg;
        }
    }
}
