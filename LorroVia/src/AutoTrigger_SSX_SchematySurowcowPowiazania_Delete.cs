/*
 * Produces the definition of an INSTEAD OF DELETE trigger on SSX_SchematySurowcowPowiazania, built
 * from five text pieces joined in a fixed order. For client applications other than the three
 * service names, it first looks up the calling workstation and the table's TAM metadata and may
 * refuse the delete. For every caller that gets past that check, it then deletes the rows itself
 * and calls spTZM_ZapiszZmiane for the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SSX_SchematySurowcowPowiazania_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_SSX_SchematySurowcowPowiazania_Delete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SSX_SchematySurowcowPowiazania_Delete
ON SSX_SchematySurowcowPowiazania
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON
";
            // The refusal fires only when VSSP_CzyCentrala, TAM_CzyWysylkaDwukierunkowa and
            // TAM_CzyTabelaNieusuwalna are all 0 and TAM_CzyWysylacDane is 1. If HOST_NAME()
            // matches no STA row, or the table has no TAM row, the defaults keep the first two at
            // 1 and the delete goes on.
            dbObj._Text += @"
DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSX_SchematySurowcowPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSX_SchematySurowcowPowiazania'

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
    WHERE TAM_TabelaNazwa = 'SSX_SchematySurowcowPowiazania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END ";
            // Because the trigger replaces the DELETE, this statement is what actually removes the
            // rows; it matches them by SSX_ID from DELETED and does not fire this trigger again.
            dbObj._Text = dbObj._Text + @"
DELETE FROM SSX_SchematySurowcowPowiazania WHERE SSX_ID IN (SELECT d.SSX_ID FROM DELETED d)
";
            // Runs once per DELETE statement, after the rows are gone, for service callers too.
            dbObj._Text = dbObj._Text + @"
exec dbo.spTZM_ZapiszZmiane 'SSX_SchematySurowcowPowiazania'
";
            // Closes the BEGIN from the header piece, so it must stay the last text appended.
            dbObj._Text = dbObj._Text + @"
END
";
            return dbObj;
        }
    }
}
