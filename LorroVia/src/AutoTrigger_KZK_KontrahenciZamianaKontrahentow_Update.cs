/*
 * Supplies the descriptor for an INSTEAD OF UPDATE trigger on KZK_KontrahenciZamianaKontrahentow,
 * so the table changes only through the trigger's own per-row UPDATE. For sessions whose
 * APP_NAME() is not one of three listed names, the trigger first rejects any change of KZK_ID and
 * any NULL KZK_KONIDUsuwany or KZK_KONIDZastepujacy. It then loads the workstation flags and the
 * TAM_TabeleMetadane flags once. A cursor over Inserted compares each new row with the stored one
 * and applies it. Any rejection raises a severity-16 error and rolls back the whole statement;
 * otherwise dbo.spTZM_ZapiszZmiane runs once at the end.
 */
namespace LorroVia
{
  public class AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update
  {
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();
      ret._Name = "AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update";
      ret._Typ = TortaDor.DBStoredObjectTypes.TR;
      // Change detection reads the stored row before the trigger's UPDATE, which works because an
      // INSTEAD OF trigger leaves the table untouched until then. Example: KZK_KONIDZastepujacy
      // goes from 5 to 7 for KZK_ID 3, so 7 <> 5 sets @runCzyBylaZmianaIstotnychPol to 1; writing
      // 5 again leaves it at 0 and the row passes. The flag is never reset, so after one changed
      // row every later row in the same statement is also tested. That test blocks only when the
      // workstation is not central, @runCzyWysylkaDwukierunkowa and @runCzyTabelaNieusuwalna are
      // 0, and @runCzyWysylacDane is 1.
      ret._Text = 
"\r\n" +
"CREATE TRIGGER AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Update\r\n" +
"ON KZK_KontrahenciZamianaKontrahentow\r\n" +
"INSTEAD OF UPDATE\r\n" +
"AS\r\n" +
"BEGIN\r\n" +
"SET NOCOUNT ON\r\n" +
"\r\n" +
"DECLARE @Komunikat varchar(250)\r\n" +
"SET @Komunikat = ''\r\n" +
"DECLARE @NazwaTabeliMianownik varchar(50)\r\n" +
"SET @NazwaTabeliMianownik = 'KZK_KontrahenciZamianaKontrahentow'\r\n" +
"DECLARE @NazwaTabeliDopelniacz varchar(50)\r\n" +
"SET @NazwaTabeliDopelniacz = 'KZK_KontrahenciZamianaKontrahentow'\r\n" +
"\r\n" +
"DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  \r\n" +
"set @runCzyCentrala = 1\r\n" +
"set @runCzyWysylkaDwukierunkowa  = 1\r\n" +
"set @runCzyBylaZmianaIstotnychPol  = 0\r\n" +
"set @runCzyTabelaNieusuwalna  = 0\r\n" +
"set @runCzyWysylacDane  = 1\r\n" +
"DECLARE @AppName NVARCHAR(50) \r\n" +
"SET @AppName = APP_NAME() \r\n" +
"IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') \r\n" +
"BEGIN \r\n" +
"    SET @AppName = @AppName \r\n" +
"    IF UPDATE (KZK_ID)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' \r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.KZK_ID FROM INSERTED i WHERE i.KZK_KONIDUsuwany IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"    IF EXISTS (SELECT i.KZK_ID FROM INSERTED i WHERE i.KZK_KONIDZastepujacy IS NULL)\r\n" +
"    BEGIN\r\n" +
"        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'\r\n" +
"        RAISERROR(@Komunikat, 16, 1)\r\n" +
"        ROLLBACK TRAN\r\n" +
"        RETURN\r\n" +
"    END\r\n" +
"\r\n" +
"\r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyCentrala = VSSP_CzyCentrala, \r\n" +
"        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n" +
"        @runSTAID = STA_ID, \r\n" +
"        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n" +
"    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n" +
"        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n" +
"    WHERE STA_NazwaKomputera = HOST_NAME() \r\n" +
"    ORDER BY STA_DataOstatniejAktywnosci desc \r\n" +
"\r\n" +
"    SELECT TOP 1 \r\n" +
"        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n" +
"        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n" +
"        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n" +
"    FROM dbo.TAM_TabeleMetadane with (NOLOCK)\r\n" +
"    WHERE TAM_TabelaNazwa = 'KZK_KontrahenciZamianaKontrahentow' \r\n" +
"\r\n" +
"END \r\n" +
"\r\n" +
"DECLARE \r\n" +
"    @KZK_ID int, \r\n" +
"    @KZK_KONIDUsuwany int, \r\n" +
"    @KZK_KONIDZastepujacy int \r\n" +
"\r\n" +
"DECLARE \r\n" +
"    @KZK_ID_old int, \r\n" +
"    @KZK_KONIDUsuwany_old int, \r\n" +
"    @KZK_KONIDZastepujacy_old int \r\n" +
"\r\n" +
"DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT \r\n" +
"    KZK_ID, \r\n" +
"    KZK_KONIDUsuwany, \r\n" +
"    KZK_KONIDZastepujacy FROM INSERTED \r\n" +
"OPEN Zmienione\r\n" +
"\r\n" +
"WHILE 1=1\r\n" +
"BEGIN\r\n" +
"    FETCH NEXT FROM Zmienione INTO \r\n" +
"       @KZK_ID, \r\n" +
"       @KZK_KONIDUsuwany, \r\n" +
"       @KZK_KONIDZastepujacy \r\n" +
"    IF @@FETCH_STATUS <> 0\r\n" +
"        BREAK\r\n" +
"\r\n" +
"    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')\r\n" +
"    BEGIN\r\n" +
"\r\n" +
"        SELECT\r\n" +
"            @KZK_ID_old = KZK_ID , \r\n" +
"            @KZK_KONIDUsuwany_old = KZK_KONIDUsuwany , \r\n" +
"            @KZK_KONIDZastepujacy_old = KZK_KONIDZastepujacy  \r\n" +
"        FROM KZK_KontrahenciZamianaKontrahentow\r\n" +
"        WHERE KZK_ID = @KZK_ID\r\n" +
"\r\n" +
"        if (\r\n" +
"            @KZK_ID <> @KZK_ID_old or \r\n" +
"            @KZK_KONIDUsuwany <> @KZK_KONIDUsuwany_old or \r\n" +
"            @KZK_KONIDZastepujacy <> @KZK_KONIDZastepujacy_old \r\n" +
"        )\r\n" +
"        BEGIN \r\n" +
"            set @runCzyBylaZmianaIstotnychPol = 1 \r\n" +
"        END \r\n" +
"\r\n" +
"        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n" +
"        BEGIN \r\n" +
"            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n" +
"            RAISERROR(@Komunikat, 16, 1)\r\n" +
"            ROLLBACK TRAN\r\n" +
"            RETURN\r\n" +
"        END \r\n" +
"    END\r\n" +
"    UPDATE KZK_KontrahenciZamianaKontrahentow with (ROWLOCK) SET \r\n" +
"       KZK_ID = @KZK_ID, \r\n" +
"       KZK_KONIDUsuwany = @KZK_KONIDUsuwany, \r\n" +
"       KZK_KONIDZastepujacy = @KZK_KONIDZastepujacy \r\n" +
"    WHERE KZK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KZK_ID FROM DELETED) ELSE @KZK_ID END\r\n" +
"\r\n" +
"END\r\n" +
"\r\n" +
"CLOSE Zmienione\r\n" +
"DEALLOCATE Zmienione\r\n" +
"\r\n" +
"exec dbo.spTZM_ZapiszZmiane 'KZK_KontrahenciZamianaKontrahentow'\r\n" +
"\r\n" +
"END\r\n" +
"";
      // The UPDATE's WHERE clause uses the single KZK_ID from DELETED when exactly one row is
      // updated; for example, it uses 3 when KZK_ID is set from 3 to 4. For multi-row updates it
      // matches on the Inserted KZK_ID. For non-listed sessions that value is the old key, because
      // changing KZK_ID is rejected earlier. A row that stays unchanged also passes through this
      // UPDATE.
      return ret;
    }
  }
}
