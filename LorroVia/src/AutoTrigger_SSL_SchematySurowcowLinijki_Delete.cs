/*
 * Supplies the SQL for an INSTEAD OF DELETE trigger on SSL_SchematySurowcowLinijki as a
 * DBStoredObject. For sessions outside the three named service applications, it checks the calling
 * workstation and the table's metadata and may refuse the delete. Otherwise it removes the rows by
 * SSL_ID and calls spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SSL_SchematySurowcowLinijki_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject STObject = new DBStoredObject();

            // _Name repeats the trigger name used in the CREATE TRIGGER text below.
            STObject._Name = "AutoTrigger_SSL_SchematySurowcowLinijki_Delete";
            STObject._Typ = DBStoredObjectTypes.TR;
            // As an INSTEAD OF trigger, it must delete the rows itself through the IN (SELECT
            // d.SSL_ID FROM DELETED d) statement, and without that statement nothing would be
            // removed. Example: a non-central workstation whose TAM row has two-way 0, undeletable
            // 0 and send 1 gets the error plus a rollback. If HOST_NAME() matches no
            // STA_Stanowiska row, @runCzyCentrala stays 1 and the delete goes ahead. If TAM has no
            // row for the table, @runCzyWysylkaDwukierunkowa stays 1 and the delete also goes
            // ahead.
            STObject._Text =
                @"
CREATE TRIGGER AutoTrigger_SSL_SchematySurowcowLinijki_Delete
ON SSL_SchematySurowcowLinijki
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSL_SchematySurowcowLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSL_SchematySurowcowLinijki'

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
    WHERE TAM_TabelaNazwa = 'SSL_SchematySurowcowLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SSL_SchematySurowcowLinijki WHERE SSL_ID IN (SELECT d.SSL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SSL_SchematySurowcowLinijki'

END
";

            return STObject;
        }
    }
}
