/*
 * Builds the trigger descriptor for IXS_IspXSta. Its INSTEAD OF DELETE body may refuse the delete
 * and otherwise deletes the rows itself. Sessions with one of three listed APP_NAME() values go
 * straight to the delete. Any other session loads flags from its workstation row, matched on
 * HOST_NAME(), and from the TAM_TabeleMetadane row for this table. A successful delete ends with a
 * call to dbo.spTZM_ZapiszZmiane naming the table.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_IXS_IspXSta_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_IXS_IspXSta_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // A NULL last-activity date becomes getdate(), which is always earlier than GETDATE()
            // plus 11 months, so that term passes. Missing workstation or metadata rows leave
            // @runCzyCentrala or @runCzyWysylkaDwukierunkowa at 1, which blocks nothing. Example:
            // a non-central workstation, metadata with two-way 0, undeletable 0 and send 1 raises
            // the severity 16 error and rolls back, so neither the DELETE nor the change-log call
            // runs. If undeletable is 1, the same workstation's delete goes ahead.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_IXS_IspXSta_Delete
ON IXS_IspXSta
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXS_IspXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXS_IspXSta'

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
    WHERE TAM_TabelaNazwa = 'IXS_IspXSta' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM IXS_IspXSta WHERE IXS_ID IN (SELECT d.IXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'IXS_IspXSta'

END
";
            return dbObj;
        }
    }
}
