/*
 * Supplies the SQL for an INSTEAD OF DELETE trigger on RXS_RadXSsp as a DBStoredObject, built by
 * the static CreateStoredObject. For sessions whose APP_NAME() is not one of the three service
 * names, the trigger may refuse the delete with an error and a rollback. Otherwise it deletes the
 * rows itself and then calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_RXS_RadXSsp_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER text below.
            STObject._Name = "AutoTrigger_RXS_RadXSsp_Delete";
            STObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF, the caller's DELETE never runs, and rows are
            // removed only by the explicit DELETE by RXS_ID. A refusal needs a workstation matched
            // by HOST_NAME() (latest activity first) that is not central, plus a
            // TAM_TabeleMetadane row marking the table one-way, deletable and sent. If either
            // lookup finds nothing, the defaults (central = 1, two-way = 1) leave the delete
            // allowed.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_RXS_RadXSsp_Delete
ON RXS_RadXSsp
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXS_RadXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXS_RadXSsp'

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
    WHERE TAM_TabelaNazwa = 'RXS_RadXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXS_RadXSsp WHERE RXS_ID IN (SELECT d.RXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXS_RadXSsp'

END
";

            return STObject;
        }
    }
}
