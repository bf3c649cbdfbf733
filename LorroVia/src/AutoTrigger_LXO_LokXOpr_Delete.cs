/*
 * Supplies the descriptor for an INSTEAD OF DELETE trigger on LXO_LokXOpr, so rows are removed
 * only by the trigger's own DELETE keyed on the Deleted LXO_IDs. For sessions whose APP_NAME() is
 * not one of three listed names, it first loads this host's most recently active workstation row
 * and the table's TAM_TabeleMetadane flags. With those it may reject the whole delete with a
 * severity-16 error and a rollback. Allowed deletes, including every delete from a listed session,
 * then call dbo.spTZM_ZapiszZmiane once.
 */
namespace LorroVia
{
  public class AutoTrigger_LXO_LokXOpr_Delete
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_LXO_LokXOpr_Delete";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      // @runCzyBylaZmianaIstotnychPol starts at 1, so a delete always counts as a change. The
      // block then depends only on the central flag, the three TAM flags and an activity date
      // before today plus 11 months. With no matching STA or TAM row, the defaults of 1 for the
      // central and two-way flags let the delete through.
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_LXO_LokXOpr_Delete\r\n" +
"ON LXO_LokXOpr\r\n" +
"INSTEAD OF DELETE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'LXO_LokXOpr'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'LXO_LokXOpr'\r\n" +
"\r\n" +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\n" +
"set @runCzyCentrala = 1\r\n" +
"set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
"set @runCzyBylaZmianaIstotnychPol  = 1\r\n" +
"set @runCzyTabelaNieusuwalna  = 0\r\n" +
"set @runCzyWysylacDane  = 1\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    SET @AppName = @AppName \r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
"        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
"        @runSTAID = STA_ID, \r\n" +
"        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
"    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
"       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
"    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
"    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
"\r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
"        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
"        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
"    FROM dbo.TAM_TabeleMetadane \r\n" +
"    WHERE TAM_TabelaNazwa = 'LXO_LokXOpr' \r\n" +
"\r\n" +
"    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"    BEGIN \r\n" +
"        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END \r\n" +
"\r\n" +
"END \r\n" +
"DELETE FROM LXO_LokXOpr WHERE LXO_ID IN (SELECT d.LXO_ID FROM DELETED d)\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'LXO_LokXOpr'\r\n" +
"\r\n" +
"END\r\n" +
"";
      return ret;
    }
  }
}
