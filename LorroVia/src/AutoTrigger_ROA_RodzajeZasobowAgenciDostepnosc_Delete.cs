/*
 * Builds a DBStoredObject whose text is a CREATE TRIGGER script for an INSTEAD OF DELETE trigger
 * on ROA_RodzajeZasobowAgenciDostepnosc. The static factory only fills in the name, type code and
 * SQL text and returns the object; it does not run the script against a database.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using TortaDor;
    
namespace LorroVia
{
    public class AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbo = new DBStoredObject();
            // Matches the trigger name in the CREATE TRIGGER line of the script.
            dbo._Name = "AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Delete";
            dbo._Typ = DBStoredObjectTypes.TR;
            // When APP_NAME() is not one of the three listed names, the script reads flags from
            // the most recently active workstation with this HOST_NAME() and from the table's
            // TAM_TabeleMetadane row. It rejects the delete with a severity-16 error and rollback
            // only when VSSP_CzyCentrala is 0, two-way sending is off, the nieusuwalna flag is off
            // and sending is on. If no workstation or metadata row is found, the defaults of 1 let
            // the delete through. The remaining rows are then deleted by ROA_ID, and
            // spTZM_ZapiszZmiane runs once per statement.
            dbo._Text = @"
CREATE TRIGGER AutoTrigger_ROA_RodzajeZasobowAgenciDostepnosc_Delete
ON ROA_RodzajeZasobowAgenciDostepnosc
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROA_RodzajeZasobowAgenciDostepnosc'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROA_RodzajeZasobowAgenciDostepnosc'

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
    WHERE TAM_TabelaNazwa = 'ROA_RodzajeZasobowAgenciDostepnosc' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM ROA_RodzajeZasobowAgenciDostepnosc WHERE ROA_ID IN (SELECT d.ROA_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ROA_RodzajeZasobowAgenciDostepnosc'

END
";
            return dbo;
        }
    }
}
