/*
 * Builds SQL Server trigger definitions as DBStoredObject values. Each class has one static
 * CreateStoredObject method that makes a new object, sets _Name to the trigger name used inside
 * the script, tags _Typ with DBStoredObjectTypes.TR, and stores the whole CREATE TRIGGER script in
 * _Text. The scripts come in three shapes. INSTEAD OF INSERT or DELETE triggers check rows and a
 * central-site rule, do the write themselves, then call dbo.spTZM_ZapiszZmiane. AFTER DELETE
 * triggers log deleted IDs in URE_UsunieteRekordy, and AFTER UPDATE triggers remove matching
 * KMR_KomunikacjaRekordy rows. The code only builds text; none of it runs the scripts or sets
 * their order.
 */
using TortaDor;
namespace LorroVia
{
  public class AutoTrigger_ESP_EwidencjaStratPowiazania_Insert
  {
    /// <summary>
    /// Each call returns a new object filled from constant strings, so callers can change the
    /// returned object without affecting later calls.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
// The value equals the identifier after CREATE TRIGGER in the script, so the name and the script
// stay paired.
result._Name = "AutoTrigger_ESP_EwidencjaStratPowiazania_Insert";
result._Typ = DBStoredObjectTypes.TR;
// Checks run only when APP_NAME() is not one of the three listed names, and they run in this
// order: ID already present in the table, null ESP_STAID, ESP_Nr below 1, empty name, missing STA,
// MAG or SSG parent. A null ESP_MAGID or ESP_SSGID is allowed. LEN ignores trailing spaces, so a
// name of only spaces counts as empty, while a NULL name passes because LEN(NULL) is NULL. The ID
// check compares INSERTED only with rows already in the table. Any failure raises severity 16,
// rolls back the whole transaction and returns, so no row of a multi-row insert is written.
result._Text =@"
CREATE TRIGGER AutoTrigger_ESP_EwidencjaStratPowiazania_Insert
ON ESP_EwidencjaStratPowiazania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ESP_EwidencjaStratPowiazania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ESP_EwidencjaStratPowiazania'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.ESP_ID FROM INSERTED i, ESP_EwidencjaStratPowiazania x WHERE i.ESP_ID = x.ESP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ESP_ID FROM INSERTED i WHERE i.ESP_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ESP_ID FROM INSERTED i WHERE i.ESP_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ESP_ID FROM INSERTED i WHERE LEN(i.ESP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ESP_STAID FROM INSERTED i 
        WHERE ESP_STAID IS NOT NULL AND ESP_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ESP_MAGID FROM INSERTED i 
        WHERE ESP_MAGID IS NOT NULL AND ESP_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ESP_SSGID FROM INSERTED i 
        WHERE ESP_SSGID IS NOT NULL AND ESP_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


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
    WHERE TAM_TabelaNazwa = 'ESP_EwidencjaStratPowiazania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ESP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ESP_ID FROM #ESP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ESP_EwidencjaStratPowiazania', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ESP_EwidencjaStratPowiazania with (ROWLOCK) (
       ESP_ID, 
       ESP_STAID, 
       ESP_Nr, 
       ESP_Nazwa, 
       ESP_MAGID, 
       ESP_SSGID ) 
    SELECT
       @ustalony_id, 
       ESP_STAID, 
       ESP_Nr, 
       ESP_Nazwa, 
       ESP_MAGID, 
       ESP_SSGID 
    FROM #ESP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ESP_EwidencjaStratPowiazania'

END
"; return result;
}
  }
  public class AutoTrigger_DSS_DokumentySprzedazyScalanie_Delete_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_DSS_DokumentySprzedazyScalanie_Delete_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// Runs after the delete has happened and writes one URE_UsunieteRekordy row per deleted row, with
// the full table name and URE_CzyWyslane 0. There is no duplicate filter, so deleting an ID that
// was deleted and re-created before adds a second log row. An empty Deleted set inserts nothing.
result._Text =@"CREATE TRIGGER AutoTrigger_DSS_DokumentySprzedazyScalanie_Delete_Komunikacja 
    ON DSS_DokumentySprzedazyScalanie AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSS_DokumentySprzedazyScalanie', 
        DSS_ID, 
        0 
    FROM Deleted 

END
"; return result;
}
  }
  public class AutoTrigger_DSN_DokumentySprzedazyNaglowki_Delete_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_DSN_DokumentySprzedazyNaglowki_Delete_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// Same logging pattern as the DSS trigger, keyed on DSN_ID. A multi-row delete produces one log
// row per deleted header, in a single INSERT statement.
result._Text =@"CREATE TRIGGER AutoTrigger_DSN_DokumentySprzedazyNaglowki_Delete_Komunikacja 
    ON DSN_DokumentySprzedazyNaglowki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DSN_DokumentySprzedazyNaglowki', 
        DSN_ID, 
        0 
    FROM Deleted 

END
"; return result;
}
  }
  public class AutoTrigger_CRC_CRMCykliczneZadania_Delete_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_CRC_CRMCykliczneZadania_Delete_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// Same logging pattern, keyed on CRC_ID. Because it is an AFTER trigger, a failure of this INSERT
// rolls back the delete that fired it.
result._Text =@"CREATE TRIGGER AutoTrigger_CRC_CRMCykliczneZadania_Delete_Komunikacja 
    ON CRC_CRMCykliczneZadania AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'CRC_CRMCykliczneZadania', 
        CRC_ID, 
        0 
    FROM Deleted 

END
"; return result;
}
  }
  /// <summary>
  /// Unlike the other delete-logging triggers in this file, this one skips IDs that are already
  /// logged and also clears KMR_KomunikacjaRekordy rows for the deleted gates.
  /// </summary>
  public class AutoTrigger_BRS_BramkiStrefy_Delete_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_BRS_BramkiStrefy_Delete_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// The KMR_KomunikacjaRekordy cleanup always runs. Only deleted IDs not already in
// URE_UsunieteRekordy are inserted. KMR rows are matched on the short prefix 'BRS', while URE
// rows use the full table name.
result._Text =@"
CREATE TRIGGER AutoTrigger_BRS_BramkiStrefy_Delete_Komunikacja 
    ON BRS_BramkiStrefy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'BRS_BramkiStrefy', 
        BRS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'BRS_BramkiStrefy' and URE_TabelaID = BRS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'BRS' AND KMR_TabelaID = BRS_ID

END
"; return result;
}
  }
  public class AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// Inserted holds the values after the update, so KMR rows are matched on the new AZA_ID. If an
// update changes AZA_ID itself, KMR rows keyed on the old ID are left in place. Rows of other
// tables in KMR_KomunikacjaRekordy are not touched because of the 'AZA' prefix filter.
result._Text =@"
CREATE TRIGGER AutoTrigger_AZA_ArtykulyZamianaArtykulow_Update_Komunikacja 
    ON AZA_ArtykulyZamianaArtykulow AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AZA' AND KMR_TabelaID = AZA_ID

END
"; return result;
}
  }
  /// <summary>
  /// Holds the INSTEAD OF INSERT trigger for AXM_ArtXMag. It uses the same check, ID assignment and
  /// row-copy structure as the ESP trigger above.
  /// </summary>
  public class AutoTrigger_AXM_ArtXMag_Insert
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_AXM_ArtXMag_Insert";
result._Typ = DBStoredObjectTypes.TR;
// The checks differ from the ESP trigger: AXM_ARTID, AXM_MAGID and AXM_CzyDoBiezacejKontroliStanow
// must all be non-null, and parents must exist in ART_Artykuly and MAG_Magazyny. Nulls are
// rejected first, so the IS NOT NULL parts of the parent checks change nothing while the checks
// run. When APP_NAME() is one of the three listed names, no check runs, and rows go straight to
// the ID loop. Example: a row with AXM_ID -5 gets a generated ID, because any ID of 0 or less, or
// NULL, is replaced.
result._Text =@"
CREATE TRIGGER AutoTrigger_AXM_ArtXMag_Insert
ON AXM_ArtXMag
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXM_ArtXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXM_ArtXMag'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i, AXM_ArtXMag x WHERE i.AXM_ID = x.AXM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Towar.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.AXM_ID FROM INSERTED i WHERE i.AXM_CzyDoBiezacejKontroliStanow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Czy używany ?.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXM_ARTID FROM INSERTED i 
        WHERE AXM_ARTID IS NOT NULL AND AXM_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.AXM_MAGID FROM INSERTED i 
        WHERE AXM_MAGID IS NOT NULL AND AXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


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
    WHERE TAM_TabelaNazwa = 'AXM_ArtXMag' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #AXM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, AXM_ID FROM #AXM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'AXM_ArtXMag', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO AXM_ArtXMag with (ROWLOCK) (
       AXM_ID, 
       AXM_ARTID, 
       AXM_MAGID, 
       AXM_CzyDoBiezacejKontroliStanow ) 
    SELECT
       @ustalony_id, 
       AXM_ARTID, 
       AXM_MAGID, 
       AXM_CzyDoBiezacejKontroliStanow 
    FROM #AXM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'AXM_ArtXMag'

END
"; return result;
}
  }
  /// <summary>
  /// Holds the INSTEAD OF DELETE trigger for AXB_ArtXBra, which lets a delete through only after
  /// the central-site rule passes.
  /// </summary>
  public class AutoTrigger_AXB_ArtXBra_Delete
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_AXB_ArtXBra_Delete";
result._Typ = DBStoredObjectTypes.TR;
// This trigger has no row checks, only the central-site rule, with the same defaults and
// conditions as the insert triggers. When the rule blocks, the transaction is rolled back and
// nothing is deleted. Otherwise rows are removed by AXB_ID taken from DELETED. That DELETE inside
// an INSTEAD OF trigger on the same table does not fire the trigger again. dbo.spTZM_ZapiszZmiane
// is called even when no rows were deleted.
result._Text =@"
CREATE TRIGGER AutoTrigger_AXB_ArtXBra_Delete
ON AXB_ArtXBra
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXB_ArtXBra'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXB_ArtXBra'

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
    WHERE TAM_TabelaNazwa = 'AXB_ArtXBra' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM AXB_ArtXBra WHERE AXB_ID IN (SELECT d.AXB_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'AXB_ArtXBra'

END
"; return result;
}
  }
  public class AutoTrigger_ARU_ArtykulyUkryte_Update_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      var result = new DBStoredObject();
      
result._Name = "AutoTrigger_ARU_ArtykulyUkryte_Update_Komunikacja";
result._Typ = DBStoredObjectTypes.TR;
// Same pattern as the AZA update trigger, using the short prefix 'ARU' and the post-update ARU_ID.
// It runs for every UPDATE statement, including one that changes no rows, in which case the join
// matches nothing.
result._Text =@"
CREATE TRIGGER AutoTrigger_ARU_ArtykulyUkryte_Update_Komunikacja 
    ON ARU_ArtykulyUkryte AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ARU' AND KMR_TabelaID = ARU_ID

END
"; return result;
}
  }
}
