/*
 * Builds the stored-object record that holds the SQL of an INSTEAD OF DELETE trigger on
 * UXL_UdhXLok. Each call returns a new object with the trigger name and script text filled in. The
 * script refuses the delete only for an ordinary connection when all of these hold: the
 * workstation found by HOST_NAME() is not the head office, and the table's metadata marks it as
 * sent, not two-way and not undeletable. Otherwise the script deletes the rows by UXL_ID itself
 * and then calls spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
  /// <summary>
  /// Trigger na usuwanie dla tabeli UXL_UdhXLok.
  /// </summary>
  public class AutoTrigger_UXL_UdhXLok_Delete
  {
    /// <summary>
    /// Tworzy obiekt zawierajacy definicje procedury w SQL.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject lResult = new TortaDor.DBStoredObject();
      lResult._Name = "AutoTrigger_UXL_UdhXLok_Delete";
      lResult._Typ = TortaDor.DBStoredObjectTypes.TR;
      // Connections whose APP_NAME is one of the three listed service names skip the lookups and
      // the check. The flags start at values that let the delete through. If no STA_Stanowiska row
      // matches HOST_NAME(), or no TAM_TabeleMetadane row exists, the SELECT assigns nothing and
      // the defaults (head office 1, two-way 1) stay. If several stations share a host name, the
      // most recently active one is used.
      lResult._Text =
@"
CREATE TRIGGER AutoTrigger_UXL_UdhXLok_Delete
ON UXL_UdhXLok
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UXL_UdhXLok'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UXL_UdhXLok'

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
    WHERE TAM_TabelaNazwa = 'UXL_UdhXLok' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM UXL_UdhXLok WHERE UXL_ID IN (SELECT d.UXL_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UXL_UdhXLok'

END
";
      return lResult;
    }

  }
}
