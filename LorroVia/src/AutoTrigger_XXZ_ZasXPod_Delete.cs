/*
 * Produces the stored definition of an INSTEAD OF DELETE trigger on XXZ_ZasXPod, returned by the
 * static CreateStoredObject in a DBStoredObject named like the trigger. For connections whose
 * APP_NAME() is not one of three listed service names, the trigger reads the newest workstation
 * row for HOST_NAME() and the table's metadata, and may reject the delete with a rollback.
 * Otherwise it deletes the rows by XXZ_ID and calls spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia {
	public class AutoTrigger_XXZ_ZasXPod_Delete {

public static DBStoredObject CreateStoredObject()
{
	DBStoredObject currentDBStoredObject = new DBStoredObject();
	currentDBStoredObject._Name = "AutoTrigger_XXZ_ZasXPod_Delete";
	currentDBStoredObject._Typ = DBStoredObjectTypes.TR;
	// The rejection needs VSSP_CzyCentrala 0, two-way sending 0, non-deletable 0 and send-data 1,
	// while @runCzyBylaZmianaIstotnychPol is fixed at 1. If either lookup finds no row, the
	// defaults stand and the delete goes ahead. The date term passes for any activity date before
	// eleven months from now, for example yesterday. A DELETED row whose XXZ_ID is NULL matches
	// nothing in the IN list and stays.
	currentDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_XXZ_ZasXPod_Delete
ON XXZ_ZasXPod
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'XXZ_ZasXPod'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'XXZ_ZasXPod'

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
    WHERE TAM_TabelaNazwa = 'XXZ_ZasXPod' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM XXZ_ZasXPod WHERE XXZ_ID IN (SELECT d.XXZ_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'XXZ_ZasXPod'

END
";
	return currentDBStoredObject;
}
// ENDFUNCTION

} }
