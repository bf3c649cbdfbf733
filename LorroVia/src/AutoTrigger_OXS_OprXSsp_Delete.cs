/*
 * Produces the definition of an INSTEAD OF DELETE trigger for OXS_OprXSsp as a DBStoredObject. The
 * trigger may refuse the delete based on the calling workstation, otherwise removes the rows
 * itself and then calls dbo.spTZM_ZapiszZmiane once for the table.
 */
using System.Data.SqlTypes;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXS_OprXSsp_Delete
    {
        /// <summary>
        /// Each call builds and fills a new object holding the trigger's name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();

            storedObject._Name = "AutoTrigger_OXS_OprXSsp_Delete";
            storedObject._Typ = DBStoredObjectTypes.TR;

            // For callers other than S4HSerwis, S4HSerwisApp and SQLRemoting, the delete is rolled
            // back only when the latest-active workstation for HOST_NAME() has VSSP_CzyCentrala 0,
            // the TAM_TabeleMetadane row has two-way sending 0, non-deletable 0 and send-data 1,
            // and the activity date is before now plus 11 months. No per-row checks exist.
            // Otherwise every row whose OXS_ID appears in DELETED is removed; that inner DELETE
            // does not re-fire this INSTEAD OF trigger, and spTZM_ZapiszZmiane follows once per
            // statement.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Delete
ON OXS_OprXSsp
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXS_OprXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXS_OprXSsp'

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
    WHERE TAM_TabelaNazwa = 'OXS_OprXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXS_OprXSsp WHERE OXS_ID IN (SELECT d.OXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXS_OprXSsp'

END
";
            return storedObject;
        }
    }
}
