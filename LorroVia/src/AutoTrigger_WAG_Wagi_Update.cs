/*
 * Builds the stored-object record whose text is the SQL of an INSTEAD OF UPDATE trigger on
 * WAG_Wagi. For connections whose APP_NAME is not one of the three listed service names, the
 * script first validates all of INSERTED and reads the station and table flags. It then walks
 * INSERTED with a cursor: it compares each row with its stored version, runs the head-office
 * check, writes the row back and adds a log entry. Service connections skip validation,
 * comparison, check and logging, but still get the write-back. spTZM_ZapiszZmiane runs once, after
 * the loop.
 */
using System.Linq;

namespace LorroVia
{
  /// <summary>
  /// Trigger na modyfikacje dla tabeli WAG_Wagi.
  /// </summary>
  public class AutoTrigger_WAG_Wagi_Update
  {
    /// <summary>
    /// Tworzy obiekt zawierajacy definicje procedury w SQL.
    /// </summary>
    public static TortaDor.DBStoredObject CreateStoredObject()
    {
      TortaDor.DBStoredObject lResult = new TortaDor.DBStoredObject();
      // Same name as the trigger created by the script in _Text.
      lResult._Name = "AutoTrigger_WAG_Wagi_Update";
      lResult._Typ = TortaDor.DBStoredObjectTypes.TR;
      // Validation stops at the first failure with RAISERROR and ROLLBACK. Setting WAG_ID is
      // refused even to its current value, since UPDATE(column) is true whenever the column is in
      // the SET list. A NULL Skrot, Nazwa, CzyOdczytCiagly or CzasBezczynnosciSekund is always
      // refused. Emptiness, and Skrot uniqueness against stored rows with another ID, are checked
      // only when that column is set. LEN ignores trailing spaces, so an all-space value counts as
      // empty. @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 at the first row that
      // differs from its stored row; it is never reset, so later unchanged rows still face the
      // head-office check.
      lResult._Text =
@"
CREATE TRIGGER AutoTrigger_WAG_Wagi_Update
ON WAG_Wagi
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAG_Wagi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAG_Wagi'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (WAG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAG_ID FROM INSERTED i WHERE i.WAG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WAG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.WAG_ID from inserted i where len(i.WAG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.WAG_ID FROM INSERTED i, WAG_Wagi x WHERE i.WAG_Skrot = x.WAG_Skrot and i.WAG_ID <> x.WAG_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.WAG_ID FROM INSERTED i WHERE i.WAG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WAG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.WAG_ID FROM INSERTED i WHERE LEN(i.WAG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.WAG_ID FROM INSERTED i WHERE i.WAG_CzyOdczytCiagly IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Odczyt ciągły do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAG_ID FROM INSERTED i WHERE i.WAG_CzasBezczynnosciSekund IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czas bezczynności sekund do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'WAG_Wagi' 

END 

DECLARE 
    @WAG_ID int, 
    @WAG_Skrot nchar(10), 
    @WAG_Nazwa nvarchar(50), 
    @WAG_CzyOdczytCiagly bit, 
    @WAG_CzasBezczynnosciSekund int 

DECLARE 
    @WAG_ID_old int, 
    @WAG_Skrot_old nchar(10), 
    @WAG_Nazwa_old nvarchar(50), 
    @WAG_CzyOdczytCiagly_old bit, 
    @WAG_CzasBezczynnosciSekund_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    WAG_ID, 
    WAG_Skrot, 
    WAG_Nazwa, 
    WAG_CzyOdczytCiagly, 
    WAG_CzasBezczynnosciSekund FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @WAG_ID, 
       @WAG_Skrot, 
       @WAG_Nazwa, 
       @WAG_CzyOdczytCiagly, 
       @WAG_CzasBezczynnosciSekund 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @WAG_ID_old = WAG_ID , 
            @WAG_Skrot_old = WAG_Skrot , 
            @WAG_Nazwa_old = WAG_Nazwa , 
            @WAG_CzyOdczytCiagly_old = WAG_CzyOdczytCiagly , 
            @WAG_CzasBezczynnosciSekund_old = WAG_CzasBezczynnosciSekund  
        FROM WAG_Wagi
        WHERE WAG_ID = @WAG_ID

        if (
            @WAG_ID <> @WAG_ID_old or 
            @WAG_Skrot <> @WAG_Skrot_old or 
            @WAG_Nazwa <> @WAG_Nazwa_old or 
            @WAG_CzyOdczytCiagly <> @WAG_CzyOdczytCiagly_old or 
            @WAG_CzasBezczynnosciSekund <> @WAG_CzasBezczynnosciSekund_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE WAG_Wagi with (ROWLOCK) SET 
       WAG_ID = @WAG_ID, 
       WAG_Skrot = @WAG_Skrot, 
       WAG_Nazwa = @WAG_Nazwa, 
       WAG_CzyOdczytCiagly = @WAG_CzyOdczytCiagly, 
       WAG_CzasBezczynnosciSekund = @WAG_CzasBezczynnosciSekund 
    WHERE WAG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT WAG_ID FROM DELETED) ELSE @WAG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @WAG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @WAG_ID,
            @LOG_Tabela = 'WAG_Wagi',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'WAG_Wagi'

END
";
      // In the script, the write-back row is found by the single DELETED row's WAG_ID when exactly
      // one row was updated, and otherwise by the WAG_ID read from INSERTED. Example: UPDATE
      // WAG_Wagi SET WAG_Nazwa = 'X' WHERE WAG_ID = 7 gives one DELETED row, so row 7 is written
      // with its new values and logged as changed with name X.
      return lResult;
    }

  }
}
