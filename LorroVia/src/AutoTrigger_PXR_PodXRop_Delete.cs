/*
 * Builds a new DBStoredObject whose text creates an INSTEAD OF DELETE trigger on PXR_PodXRop. Rows
 * are removed only by the trigger's own DELETE of the IDs in DELETED, once the branch-station
 * check passes. The trigger then calls spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PXR_PodXRop_Delete
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          // _Name is the same string as the trigger name in the CREATE TRIGGER text.
          sob._Name = "AutoTrigger_PXR_PodXRop_Delete";
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // The branch-station check runs only for connections outside the three listed
          // application names and uses the same conditions as the PXK insert trigger. A failure
          // rolls back before any row is deleted. The DELETE and the spTZM_ZapiszZmiane call run
          // for every connection. Example: with no STA_Stanowiska row for HOST_NAME(),
          // @runCzyCentrala keeps its default of 1, so the rows are deleted.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_PXR_PodXRop_Delete
ON PXR_PodXRop
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXR_PodXRop'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXR_PodXRop'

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
    WHERE TAM_TabelaNazwa = 'PXR_PodXRop' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM PXR_PodXRop WHERE PXR_ID IN (SELECT d.PXR_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'PXR_PodXRop'

END
";
          return sob;
        }
  }
}
