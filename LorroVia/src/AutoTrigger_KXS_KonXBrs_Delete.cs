/*
 * Produces the definition of an INSTEAD OF DELETE trigger on KXS_KonXBrs as a DBStoredObject of
 * type TR. The trigger lets the delete through only after a station and metadata check, then
 * re-issues the delete itself and records the change through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXS_KonXBrs_Delete
    {
        /// <summary>
        /// Builds a new object on every call, with the same name as in the CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_KXS_KonXBrs_Delete";
            o._Typ = DBStoredObjectTypes.TR;
            // Checks run only when APP_NAME() is none of the three listed names. With no matching
            // station row, @runCzyCentrala keeps its default of 1, and with no TAM_TabeleMetadane
            // row, @runCzyWysylkaDwukierunkowa stays 1; either one lets the delete proceed.
            // Example: a non-central station, TAM flags 0, 0 and 1, and last activity today. Today
            // is before now plus 11 months, so the error is raised and the transaction is rolled
            // back. Otherwise the delete is repeated by KXS_ID from DELETED, because an INSTEAD OF
            // trigger replaces the original statement.
            o._Text = @"
CREATE TRIGGER AutoTrigger_KXS_KonXBrs_Delete
ON KXS_KonXBrs
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXS_KonXBrs'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXS_KonXBrs'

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
    WHERE TAM_TabelaNazwa = 'KXS_KonXBrs' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KXS_KonXBrs WHERE KXS_ID IN (SELECT d.KXS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KXS_KonXBrs'

END
";
            return o;
        }
    }
}
