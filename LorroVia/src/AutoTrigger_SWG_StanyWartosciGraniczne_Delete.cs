/*
 * Builds the descriptor for an INSTEAD OF DELETE trigger on SWG_StanyWartosciGraniczne. The
 * trigger first decides whether the current client may delete. It reads the workstation matching
 * HOST_NAME() and the table's row in TAM_TabeleMetadane, and rolls back with an error when the
 * combined flags forbid changes outside the central node. Otherwise it deletes the rows itself by
 * the IDs in DELETED, which lets AFTER DELETE triggers on the table run, and then calls
 * spTZM_ZapiszZmiane with the table name.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SWG_StanyWartosciGraniczne_Delete
{
    public static DBStoredObject CreateStoredObject()
    {
        DBStoredObject dbso = new DBStoredObject();
        dbso._Name = "AutoTrigger_SWG_StanyWartosciGraniczne_Delete";
        dbso._Typ = DBStoredObjectTypes.TR;
        // The three listed APP_NAME values skip the check entirely. If no workstation row matches,
        // @runCzyCentrala stays 1 and @runDataAktywnosci stays NULL, so the block cannot fire. A
        // missing metadata row leaves @runCzyWysylkaDwukierunkowa at 1, with the same result.
        dbso._Text = @"
CREATE TRIGGER AutoTrigger_SWG_StanyWartosciGraniczne_Delete
ON SWG_StanyWartosciGraniczne
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SWG_StanyWartosciGraniczne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SWG_StanyWartosciGraniczne'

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
    WHERE TAM_TabelaNazwa = 'SWG_StanyWartosciGraniczne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM SWG_StanyWartosciGraniczne WHERE SWG_ID IN (SELECT d.SWG_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SWG_StanyWartosciGraniczne'

END
";
        return dbso;
    }
}
}
