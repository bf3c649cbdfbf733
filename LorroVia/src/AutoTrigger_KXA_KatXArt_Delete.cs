/*
 * Builds and returns a DBStoredObject with the name, TR type and CREATE TRIGGER text of an INSTEAD
 * OF DELETE trigger on KXA_KatXArt. Because the trigger replaces the delete, it must itself delete
 * the KXA_ID values listed in DELETED, and it then passes the table name to spTZM_ZapiszZmiane.
 * Connections not named ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting first look up their
 * station and the table's metadata, and may be refused.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KXA_KatXArt_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_KXA_KatXArt_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The change flag starts at 1 and nothing lowers it, so every delete counts as a
            // change. A station with VSSP_CzyCentrala = 0, on a table whose TAM row marks it
            // one-way, deletable and sent, gets a severity 16 error and ROLLBACK TRAN. If no
            // station matches HOST_NAME(), or no TAM row exists, the defaults (head office 1,
            // two-way 1) let the delete through.
            dbStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_KXA_KatXArt_Delete
ON KXA_KatXArt
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXA_KatXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXA_KatXArt'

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
    WHERE TAM_TabelaNazwa = 'KXA_KatXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM KXA_KatXArt WHERE KXA_ID IN (SELECT d.KXA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KXA_KatXArt'

END
";

            return dbStoredObject;
        }

    }
}
