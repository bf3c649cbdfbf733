/*
 * Builds an INSTEAD OF DELETE trigger on ZHL_ZasobyHandloweLinijki as a TR-type DBStoredObject
 * holding its name and SQL text. The trigger may reject deletes made from non-central stations;
 * otherwise it deletes the rows itself and records the change through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = @"AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The defaults let the delete through. If no STA row matches HOST_NAME(), CzyCentrala
            // stays 1. If no TAM row exists, CzyWysylkaDwukierunkowa stays 1. Sessions from the
            // three listed application names skip all lookups. Because the trigger replaces the
            // delete, its own DELETE statement is what removes the rows; without it, every delete
            // on this table would do nothing.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_ZHL_ZasobyHandloweLinijki_Delete
ON ZHL_ZasobyHandloweLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZHL_ZasobyHandloweLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZHL_ZasobyHandloweLinijki'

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
    WHERE TAM_TabelaNazwa = 'ZHL_ZasobyHandloweLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ZHL_ZasobyHandloweLinijki WHERE ZHL_ID IN (SELECT d.ZHL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZHL_ZasobyHandloweLinijki'

END
";
            // Only the name, type and text are set here; nothing is run against the database in
            // this method.
            return dbObj;
        }
    }
}
