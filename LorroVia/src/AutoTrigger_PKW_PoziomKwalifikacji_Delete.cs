/*
 * Supplies the definition of a SQL Server trigger on PKW_PoziomKwalifikacji as a DBStoredObject,
 * holding its name, type and full CREATE TRIGGER text. Nothing here touches a database: the static
 * method only fills in and returns the object, and the trigger takes effect only once a caller
 * runs the stored text against a database.
 */
using TortaDor;

namespace LorroVia {
  /// <summary>
  /// Has no instance state; CreateStoredObject is its only member.
  /// </summary>
  public class AutoTrigger_PKW_PoziomKwalifikacji_Delete {

    /// <summary>
    /// Metoda zwraca obiekt DBStoredObject z danymi charakterystycznymi dla obiektu AutoTrigger_PKW_PoziomKwalifikacji_Delete
    /// </summary>
    /// <returns>Obiekt DBStoredObject zawierający wszystkie informacje na temat bazowego obiektu bazy</returns>
    public static DBStoredObject CreateStoredObject() {
      // A new object is built on every call, so callers never share or modify one another's
      // result.
      DBStoredObject result = new DBStoredObject();
      // Must stay identical to the trigger name inside the CREATE TRIGGER statement in _Text.
      result._Name = "AutoTrigger_PKW_PoziomKwalifikacji_Delete";
      result._Typ = DBStoredObjectTypes.TR;
      // As an INSTEAD OF DELETE trigger, the text must remove the rows itself: its final DELETE
      // does that, and spTZM_ZapiszZmiane then records the change. For sessions whose APP_NAME()
      // is not one of three listed names, it reads the workstation row for HOST_NAME() and the
      // table's TAM metadata. It raises an error and rolls back when every guard flag matches, or
      // when any deleted PKW_ID is still referenced from ZXO_ZabXOpr. If a lookup finds nothing,
      // @runCzyCentrala and @runCzyWysylkaDwukierunkowa keep their starting value of 1, so the
      // guard stays off. Rows that pass are logged one by one through a cursor.
      result._Text = "\r\n" + "CREATE TRIGGER AutoTrigger_PKW_PoziomKwalifikacji_Delete\r\nON PKW_PoziomKwalifikacji\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'PKW_PoziomKwalifikacji'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'PKW_PoziomKwalifikacji'\r\n\r\nDECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime \r\nset @runCzyCentrala = 1\r\nset @runCzyWysylkaDwukierunkowa  = 1\r\nset @runCzyBylaZmianaIstotnychPol  = 1\r\nset @runCzyTabelaNieusuwalna  = 0\r\nset @runCzyWysylacDane  = 1\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    SET @AppName = @AppName \r\n    SELECT TOP 1 \r\n        @runCzyCentrala = VSSP_CzyCentrala, \r\n        @runOPRID = STA_OPRIDOstatnioZalogowany, \r\n        @runSTAID = STA_ID, \r\n        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) \r\n    FROM dbo.STA_Stanowiska with (NOLOCK) \r\n       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID \r\n    WHERE STA_NazwaKomputera = HOST_NAME() \r\n    ORDER BY STA_DataOstatniejAktywnosci desc \r\n\r\n    SELECT TOP 1 \r\n        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa \r\n        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna \r\n        ,@runCzyWysylacDane  = TAM_CzyWysylacDane\r\n    FROM dbo.TAM_TabeleMetadane \r\n    WHERE TAM_TabelaNazwa = 'PKW_PoziomKwalifikacji' \r\n\r\n    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())\r\n    BEGIN \r\n        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'\r\n        RAISERROR(@Komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END \r\n\r\n    -- FK_ZXO_ZasXOpr_PKW_PoziomKwalifikacji ZXO_ZabXOpr.ZXO_PKWID -> PKW_ID\r\n    IF EXISTS (SELECT x.ZXO_PKWID FROM ZXO_ZabXOpr x JOIN DELETED d ON x.ZXO_PKWID = d.PKW_ID)\r\n    BEGIN\r\n        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'PKW' AND KMR_TabelaID IN \r\n            (SELECT x.ZXO_PKWID FROM ZXO_ZabXOpr x JOIN DELETED d ON x.ZXO_PKWID = d.PKW_ID)\r\n        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXO_ZabXOpr' \r\n        RAISERROR(@komunikat, 16, 1)\r\n        ROLLBACK TRAN\r\n        RETURN\r\n    END\r\n\r\nEND \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n    DECLARE @id bigint, @kolumna nvarchar(100) \r\n    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT PKW_ID, PKW_Nazwa FROM DELETED \r\n    OPEN Usuniete \r\n    WHILE 1=1\r\n    BEGIN\r\n        FETCH NEXT FROM Usuniete INTO @id, @kolumna \r\n        IF @@FETCH_STATUS <> 0\r\n            BREAK\r\n\r\n        DECLARE @strZapis NVARCHAR(1000)\r\n        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'\r\n        EXEC dbo.spLOG_ZapiszAuto\r\n            @LOG_OPRID = @runOPRID,\r\n            @LOG_LOTID = 3,\r\n            @LOG_LOPID = 1,\r\n            @LOG_STAID = @runSTAID,\r\n            @LOG_Klucz = @id,\r\n            @LOG_Tabela = 'PKW_PoziomKwalifikacji',\r\n            @LOG_Zapis = @strZapis\r\n    END\r\nEND \r\n\r\nDELETE FROM PKW_PoziomKwalifikacji WHERE PKW_ID IN (SELECT d.PKW_ID FROM DELETED d)\r\n\r\nexec dbo.spTZM_ZapiszZmiane 'PKW_PoziomKwalifikacji'\r\n\r\nEND\r\n";
      // Only _Name, _Typ and _Text are set; any other fields keep whatever the DBStoredObject
      // constructor gives them.
      return result;
    }
  }
}
