/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on SXM_SspXMag that refuses deletes made
 * away from the central node and otherwise performs them itself. Workstation flags come from
 * STA_Stanowiska joined to VSSP_WidokStanowiskSprzedazy for HOST_NAME(), taking the most recently
 * active row. Table flags come from TAM_TabeleMetadane.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SXM_SspXMag_Delete
{
    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject dbso = new DBStoredObject();
        dbso._Name = "AutoTrigger_SXM_SspXMag_Delete";
        dbso._Typ = DBStoredObjectTypes.TR;
        // A delete is rolled back with a severity 16 error only when every condition holds: the
        // node is not central, the table is neither two-way nor non-deletable, data sending is on
        // and the activity date test passes. @runCzyBylaZmianaIstotnychPol is fixed at 1 here. The
        // three listed APP_NAME values bypass the test. After the DELETE by the IDs from DELETED,
        // spTZM_ZapiszZmiane is called with the table name.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SXM_SspXMag_Delete
ON SXM_SspXMag
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXM_SspXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXM_SspXMag'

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
    WHERE TAM_TabelaNazwa = 'SXM_SspXMag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SXM_SspXMag WHERE SXM_ID IN (SELECT d.SXM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SXM_SspXMag'

END
";
        return dbso;
    }
}
}
