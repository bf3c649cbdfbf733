/*
 * Builds an INSTEAD OF DELETE trigger on ZXL_ZsnXKonXLok and returns it as a DBStoredObject
 * carrying the trigger's name, type and SQL text. The trigger looks up the calling workstation and
 * the table's metadata, and may reject the delete. Otherwise it performs the delete itself and
 * then calls dbo.spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZXL_ZsnXKonXLok_Delete
    {
        public static  DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER text below.
            dbTrigger._Name = @"AutoTrigger_ZXL_ZsnXKonXLok_Delete";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // For app names other than the three listed, the defaults are replaced by values from
            // the latest-active workstation matching HOST_NAME() and from this table's
            // TAM_TabeleMetadane row. The delete is rolled back with a severity-16 error only when
            // the workstation is not central, the table is neither two-way nor undeletable, its
            // data is sent, and activity precedes now plus 11 months.
            // @runCzyBylaZmianaIstotnychPol is fixed at 1. With no matching workstation,
            // @runCzyCentrala stays 1, so the delete proceeds.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZXL_ZsnXKonXLok_Delete
ON ZXL_ZsnXKonXLok
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXL_ZsnXKonXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXL_ZsnXKonXLok'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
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
    WHERE TAM_TabelaNazwa = 'ZXL_ZsnXKonXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZXL_ZsnXKonXLok WHERE ZXL_ID IN (SELECT d.ZXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZXL_ZsnXKonXLok'

END
";
            return dbTrigger;
        }

    }
}
