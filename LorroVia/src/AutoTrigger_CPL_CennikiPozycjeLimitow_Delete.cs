/*
 * Supplies the definition of an INSTEAD OF DELETE trigger on CPL_CennikiPozycjeLimitow as a
 * stored-object descriptor holding a name, a TR type and the SQL text. Because the trigger
 * replaces the delete, rows are removed only by its own DELETE near the end. Sessions whose
 * APP_NAME() is not one of three listed names must first pass two checks, and then get one
 * URE_UsunieteRekordy row per deleted CPL_ID; sessions with a listed name skip both steps. Every
 * path that is not stopped ends by calling dbo.spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
  public class AutoTrigger_CPL_CennikiPozycjeLimitow_Delete
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_CPL_CennikiPozycjeLimitow_Delete";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      // The first check raises a severity-16 error and rolls back when this host's workstation row
      // is not central, TAM_CzyWysylkaDwukierunkowa and TAM_CzyTabelaNieusuwalna are 0, and
      // TAM_CzyWysylacDane is 1. The workstation row is the one with the latest
      // STA_DataOstatniejAktywnosci. Defaults settle the missing cases: with no STA row for
      // HOST_NAME() the central flag stays 1, and with no TAM row the two-way flag stays 1, so
      // nothing is blocked. The date test only needs the activity date to fall before today plus
      // 11 months. The second check blocks when any CLT_CennikiPozycjeLimityTresc row still points
      // at a deleted CPL_ID.
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_CPL_CennikiPozycjeLimitow_Delete\r\n" +
"ON CPL_CennikiPozycjeLimitow\r\n" +
"INSTEAD OF DELETE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'CPL_CennikiPozycjeLimitow'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'CPL_CennikiPozycjeLimitow'\r\n" +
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
"    WHERE TAM_TabelaNazwa = 'CPL_CennikiPozycjeLimitow' \r\n" +
"\r\n" +
"    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"    BEGIN \r\n" +
"        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END \r\n" +
"\r\n" +
"    -- FK_CLT_CennikiPozycjeLimityTresc_CPL_CennikiPozycjeLimitow CLT_CennikiPozycjeLimityTresc.CLT_CPLID -> CPL_ID\r\n" +
"    IF EXISTS (SELECT x.CLT_CPLID FROM CLT_CennikiPozycjeLimityTresc x JOIN DELETED d ON x.CLT_CPLID = d.CPL_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'CPL' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.CLT_CPLID FROM CLT_CennikiPozycjeLimityTresc x JOIN DELETED d ON x.CLT_CPLID = d.CPL_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą CLT_CennikiPozycjeLimityTresc' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"END \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    DECLARE @id bigint \r\n" +
"    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT CPL_ID FROM Deleted \r\n" +
"    OPEN Usuniete \r\n" +
"    WHILE 1=1 \r\n" +
"    BEGIN \r\n" +
"        FETCH NEXT FROM Usuniete INTO @id \r\n" +
"        IF @@FETCH_STATUS <> 0 \r\n" +
"            BREAK \r\n" +
"        INSERT INTO URE_UsunieteRekordy with (ROWLOCK) ( \r\n" +
"            URE_TabelaNazwa, \r\n" +
"            URE_TabelaID, \r\n" +
"            URE_STAID, \r\n" +
"            URE_CzyWyslane, \r\n" +
"            URE_Data) \r\n" +
"        SELECT \r\n" +
"            'CPL',  \r\n" +
"            @id,  \r\n" +
"            @runSTAID, \r\n" +
"            0, \r\n" +
"            GETDATE()\r\n" +
"    END \r\n" +
"END \r\n" +
"DELETE FROM CPL_CennikiPozycjeLimitow WHERE CPL_ID IN (SELECT d.CPL_ID FROM DELETED d)\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'CPL_CennikiPozycjeLimitow'\r\n" +
"\r\n" +
"END\r\n" +
"";
      // The URE rows carry @runSTAID, which stays NULL when no workstation row matches
      // HOST_NAME(). They are written before the real DELETE, within the same trigger run.
      return ret;
    }
  }
}
