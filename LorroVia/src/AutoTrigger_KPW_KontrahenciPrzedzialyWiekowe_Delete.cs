/*
 * Builds, in memory, the definition of a SQL Server trigger on KPW_KontrahenciPrzedzialyWiekowe
 * and returns it as a TortaDor.DBStoredObject holding a name, a type tag and the full CREATE
 * TRIGGER text. Nothing here touches a database. Inside the trigger, control passes through four
 * stages in order: workstation and metadata lookup, then the refusal checks, then per-row audit
 * logging, then the real delete followed by spTZM_ZapiszZmiane. The lookup fills the @run
 * variables, and both the checks and the logging depend on them.
 */
namespace LorroVia
{
  /// <summary>
  /// Holds no fields or instance state; its only member is the static factory, so the class never
  /// needs to be instantiated.
  /// </summary>
  public class AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete
  {
    /// <summary>
    /// Builds an INSTEAD OF DELETE trigger for KPW. The checks below run only for callers other
    /// than the three service application names. Rows are removed only by the DELETE near the end,
    /// and any failed check rolls back the caller's whole transaction.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      // A new object is created on every call, so a caller that changes the returned fields does
      // not affect the result of any other call.
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      // This value is the same as the name after CREATE TRIGGER in the text below, so renaming the
      // trigger means changing both places together.
      ret._Name = "AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete";
      // Within the SQL, when several STA_Stanowiska rows share the host name, the one with the
      // latest activity wins, because SQL Server sorts NULL lowest and therefore last in a
      // descending order. The head-office check does not read DELETED, so even a delete that
      // matches no rows can be refused on a branch workstation. A last activity of yesterday, or a
      // NULL replaced by GETDATE(), is earlier than now plus eleven months. The date condition is
      // therefore true unless the activity lies more than eleven months in the future, which
      // leaves the block to the other flags.
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      // Check order: first the head-office block, then the protected row KPW_ID = 1, then five
      // linked tables in turn. The first match aborts the batch. Before the error is raised, the
      // KMR delete runs with 'KPW' and IDs taken from the child columns, which equal the deleted
      // KPW_IDs, but the rollback that follows undoes it. For each deleted row, the audit loop
      // writes one spLOG_ZapiszAuto entry with type 3 and level 1, built as 'Usunieto [name] z
      // tabeli [KPW_KontrahenciPrzedzialyWiekowe]'. A null KPW_Nazwa makes @strZapis null. Without
      // a matching workstation, @runOPRID and @runSTAID remain null.
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_KPW_KontrahenciPrzedzialyWiekowe_Delete\r\n" +
"ON KPW_KontrahenciPrzedzialyWiekowe\r\n" +
"INSTEAD OF DELETE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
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
"    WHERE TAM_TabelaNazwa = 'KPW_KontrahenciPrzedzialyWiekowe' \r\n" +
"\r\n" +
"    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"    BEGIN \r\n" +
"        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END \r\n" +
"\r\n" +
"    IF EXISTS (SELECT d.KPW_ID FROM DELETED d WHERE KPW_ID = 1)\r\n" +
"    BEGIN\r\n" +
"        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    -- FK_CEL_CennikiLinijki_KPW_KontrahenciPrzedzialyWiekowe CEL_CennikiLinijki.CEL_KPWID -> KPW_ID\r\n" +
"    IF EXISTS (SELECT x.CEL_KPWID FROM CEL_CennikiLinijki x JOIN DELETED d ON x.CEL_KPWID = d.KPW_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.CEL_KPWID FROM CEL_CennikiLinijki x JOIN DELETED d ON x.CEL_KPWID = d.KPW_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą CEL_CennikiLinijki' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    -- FK_KON_Kontrahenci_KPW_KontrahenciPrzedzialyWiekowe KON_Kontrahenci.KON_KPWID -> KPW_ID\r\n" +
"    IF EXISTS (SELECT x.KON_KPWID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_KPWID = d.KPW_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.KON_KPWID FROM KON_Kontrahenci x JOIN DELETED d ON x.KON_KPWID = d.KPW_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą KON_Kontrahenci' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    -- FK_RGZ_RezerwacjeGoscieZywienie_KPW_KontrahenciPrzedzialyWiekowe RGZ_RezerwacjeGoscieZywienie.RGZ_KPWID -> KPW_ID\r\n" +
"    IF EXISTS (SELECT x.RGZ_KPWID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_KPWID = d.KPW_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.RGZ_KPWID FROM RGZ_RezerwacjeGoscieZywienie x JOIN DELETED d ON x.RGZ_KPWID = d.KPW_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RGZ_RezerwacjeGoscieZywienie' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    -- FK_RZO_RezerwacjeOsoby_KPW_KontrahenciPrzedzialyWiekowe RZO_RezerwacjeOsoby.RZO_KPWID -> KPW_ID\r\n" +
"    IF EXISTS (SELECT x.RZO_KPWID FROM RZO_RezerwacjeOsoby x JOIN DELETED d ON x.RZO_KPWID = d.KPW_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.RZO_KPWID FROM RZO_RezerwacjeOsoby x JOIN DELETED d ON x.RZO_KPWID = d.KPW_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZO_RezerwacjeOsoby' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    -- FK_ZDH_ZywienieDodatkoweHotel_KPW_KontrahenciPrzedzialyWiekowe ZDH_ZywienieDodatkoweHotel.ZDH_KPWID -> KPW_ID\r\n" +
"    IF EXISTS (SELECT x.ZDH_KPWID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_KPWID = d.KPW_ID)\r\n" +
"    BEGIN\r\n" +
"        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'KPW' AND KMR_TabelaID IN \r\n" +
"            (SELECT x.ZDH_KPWID FROM ZDH_ZywienieDodatkoweHotel x JOIN DELETED d ON x.ZDH_KPWID = d.KPW_ID)\r\n" +
"        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZDH_ZywienieDodatkoweHotel' \r\n" +
"        RAISERROR(@komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"END \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    DECLARE @id bigint, @kolumna nvarchar(100) \r\n" +
"    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT KPW_ID, KPW_Nazwa FROM DELETED \r\n" +
"    OPEN Usuniete \r\n" +
"    WHILE 1=1\r\n" +
"    BEGIN\r\n" +
"        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n" +
"        IF @@FETCH_STATUS <> 0\r\n" +
"            BREAK\r\n" +
"\r\n" +
"        DECLARE @strZapis NVARCHAR(1000)\r\n" +
"        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n" +
"        EXEC dbo.spLOG_ZapiszAuto\r\n" +
"            @LOG_OPRID = @runOPRID,\r\n" +
"            @LOG_LOTID = 3,\r\n" +
"            @LOG_LOPID = 1,\r\n" +
"            @LOG_STAID = @runSTAID,\r\n" +
"            @LOG_Klucz = @id,\r\n" +
"            @LOG_Tabela = 'KPW_KontrahenciPrzedzialyWiekowe',\r\n" +
"            @LOG_Zapis = @strZapis\r\n" +
"    END\r\n" +
"END \r\n" +
"\r\n" +
"DELETE FROM KPW_KontrahenciPrzedzialyWiekowe WHERE KPW_ID IN (SELECT d.KPW_ID FROM DELETED d)\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'KPW_KontrahenciPrzedzialyWiekowe'\r\n" +
"\r\n" +
"END\r\n" +
"";
      // The returned object carries only text. For the three service callers the trigger skips
      // both the checks and the spLOG_ZapiszAuto loop, yet it still deletes the rows and calls
      // spTZM_ZapiszZmiane. An empty delete that passes the checks logs nothing and deletes
      // nothing, but still records the change.
      return ret;
    }
  }
}
