/*
 * Returns the definition of an INSTEAD OF DELETE trigger on AZA_ArtykulyZamianaArtykulow. The
 * trigger performs the delete itself by AZA_ID, taken from DELETED, and then calls
 * spTZM_ZapiszZmiane for the table. Before that, sessions outside the three listed application
 * names load the workstation flags for HOST_NAME() and the table metadata flags. They stop with a
 * severity-16 error and a full rollback when the head-office rule matches.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_AZA_ArtykulyZamianaArtykulow_Delete
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_AZA_ArtykulyZamianaArtykulow_Delete";
            dbso._Typ = DBStoredObjectTypes.TR;
            // The refusal needs a non-head-office workstation, TAM_CzyWysylkaDwukierunkowa = 0,
            // TAM_CzyTabelaNieusuwalna = 0 and TAM_CzyWysylacDane = 1. A metadata row with
            // TAM_CzyTabelaNieusuwalna = 1 makes the condition false, so the delete proceeds. With
            // no TAM row, @runCzyWysylkaDwukierunkowa stays at 1, with the same result. The
            // trigger runs once per statement, so a delete that matches no rows still calls
            // spTZM_ZapiszZmiane.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_AZA_ArtykulyZamianaArtykulow_Delete
ON AZA_ArtykulyZamianaArtykulow
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AZA_ArtykulyZamianaArtykulow'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AZA_ArtykulyZamianaArtykulow'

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
    WHERE TAM_TabelaNazwa = 'AZA_ArtykulyZamianaArtykulow' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM AZA_ArtykulyZamianaArtykulow WHERE AZA_ID IN (SELECT d.AZA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'AZA_ArtykulyZamianaArtykulow'

END
";

            return dbso;
        }

    }
}
