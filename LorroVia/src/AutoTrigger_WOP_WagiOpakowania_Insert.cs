namespace LorroVia
{
  /// <summary>
  /// Trigger na dodawanie dla tabeli WOP_WagiOpakowania.
  /// </summary>
  public class AutoTrigger_WOP_WagiOpakowania_Insert
  {
    /// <summary>
    /// Tworzy obiekt zawierajacy definicje procedury w SQL.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      // Same pattern as the other triggers: the name field and the CREATE TRIGGER name must match.
      TortaDor.DBStoredObject lResult = new TortaDor.DBStoredObject();
      lResult._Name = "AutoTrigger_WOP_WagiOpakowania_Insert";
      lResult._Typ = TortaDor.DBStoredObjectTypes.TR;
      // INSTEAD OF INSERT. Outside the service connections, checks run in order and the first
      // failure rolls back the whole statement: ID already present, Nr NULL or below 1, Nazwa NULL
      // or empty, WAGID NULL, Masa NULL, WAGID not in WAG_Wagi. Then the head-office check runs.
      // Service connections skip all checks and insert as given. Each row with a NULL or non-
      // positive ID gets a new ID from spPodajIDDlaTabeli; a positive ID is kept. Each row is
      // matched back by its number in a numbered copy of INSERTED, so it is inserted once, under
      // its own ID. Example: a row with WOP_ID -5 is fetched as -5, matched on -5, stored under
      // the new ID. LEN ignores trailing spaces, so a name of only spaces counts as empty.
      lResult._Text =
@"
CREATE TRIGGER AutoTrigger_WOP_WagiOpakowania_Insert
ON WOP_WagiOpakowania
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WOP_WagiOpakowania'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WOP_WagiOpakowania'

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
    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i, WOP_WagiOpakowania x WHERE i.WOP_ID = x.WOP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE LEN(i.WOP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_WAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Waga.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WOP_ID FROM INSERTED i WHERE i.WOP_Masa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Masa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.WOP_WAGID FROM INSERTED i 
        WHERE WOP_WAGID IS NOT NULL AND WOP_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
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
    WHERE TAM_TabelaNazwa = 'WOP_WagiOpakowania' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #WOP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, WOP_ID FROM #WOP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'WOP_WagiOpakowania', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO WOP_WagiOpakowania with (ROWLOCK) (
       WOP_ID, 
       WOP_Nr, 
       WOP_Nazwa, 
       WOP_WAGID, 
       WOP_Masa ) 
    SELECT
       @ustalony_id, 
       WOP_Nr, 
       WOP_Nazwa, 
       WOP_WAGID, 
       WOP_Masa 
    FROM #WOP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'WOP_WagiOpakowania'

END
";
      // The caller owns the returned object; a new one is built on every call.
      return lResult;
    }

  }
}
