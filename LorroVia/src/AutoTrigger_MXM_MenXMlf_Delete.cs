/*
 * Produces the definition of an INSTEAD OF DELETE trigger on MXM_MenXMlf. It runs the same station
 * and metadata check as the KXS_KonXBrs trigger and adds a guard for the row with MXM_ID 1. Then
 * it re-issues the delete by the IDs in DELETED and calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_MXM_MenXMlf_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a fresh object whose name matches the one in the CREATE TRIGGER
            // text.
            DBStoredObject o = new DBStoredObject();
            o._Name = "AutoTrigger_MXM_MenXMlf_Delete";
            o._Typ = DBStoredObjectTypes.TR;
            // For applications other than the three listed names, the central-only check runs
            // first. After it, any deleted row with MXM_ID 1 raises an error and rolls back the
            // whole statement, so a delete of IDs 1, 5 and 7 removes none of them. The listed
            // names skip both checks and can remove ID 1. A missing station row leaves
            // @runCzyCentrala at 1, so then only the ID check can block the delete.
            o._Text = @"
CREATE TRIGGER AutoTrigger_MXM_MenXMlf_Delete
ON MXM_MenXMlf
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'MXM_MenXMlf'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'MXM_MenXMlf'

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
    WHERE TAM_TabelaNazwa = 'MXM_MenXMlf' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.MXM_ID FROM DELETED d WHERE MXM_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM MXM_MenXMlf WHERE MXM_ID IN (SELECT d.MXM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'MXM_MenXMlf'

END
";
            return o;
        }
    }
}
