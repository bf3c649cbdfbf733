/*
 * Produces the definition of an INSTEAD OF INSERT trigger on OXS_OprXSsp as a DBStoredObject
 * holding a name, a DBStoredObjectTypes value and the CREATE TRIGGER text; nothing here runs the
 * SQL. Unless APP_NAME() is S4HSerwis, S4HSerwisApp or SQLRemoting, the trigger rejects the whole
 * statement with RAISERROR and ROLLBACK TRAN when any row reuses an existing OXS_ID, has a null
 * OXS_OPRID or OXS_SSPID, or points to a missing OPR_Operatorzy or SSP_StanowiskaSprzedazy row. It
 * also rejects the statement when the workstation found by HOST_NAME() and the TAM_TabeleMetadane
 * row meet the rejection condition. Rows that pass are copied into #OXS_Dodane and written one at
 * a time from a cursor, and spTZM_ZapiszZmiane is called for the table afterwards.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// Holds no fields; its only member is the static factory below.
  /// </summary>
  public class AutoTrigger_OXS_OprXSsp_Insert
  {
    /// <summary>
    /// Each call builds and returns a fresh object, so callers never share one instance, and the
    /// method does not touch a database.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      // This name matches the one in the CREATE TRIGGER text; if either is renamed alone, the two
      // no longer agree.
      _DBStoredObject._Name = "AutoTrigger_OXS_OprXSsp_Insert";
      // In the trigger text, @runCzyBylaZmianaIstotnychPol starts at 1, so for inserts the
      // rejection depends only on the workstation row and the table metadata. For example, with no
      // STA_Stanowiska row for HOST_NAME(), @runCzyCentrala stays 1 and nothing is rejected. With
      // no TAM_TabeleMetadane row for OXS_OprXSsp, @runCzyWysylkaDwukierunkowa stays 1 and nothing
      // is rejected either. For the three service names no check runs, yet the loop still assigns
      // ids and inserts. ROW_NUMBER over (SELECT NULL) fixes no order, so which row gets which new
      // id is not set.
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // Ids of 0 or below, or null, are replaced by ids from spPodajIDDlaTabeli, and positive ids
      // pass through unchanged. Each row is matched back by its number in a numbered copy of
      // INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs once, after
      // the loop, even when no row was inserted.
      _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Insert
ON OXS_OprXSsp
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXS_OprXSsp'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXS_OprXSsp'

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
    IF EXISTS (SELECT i.OXS_ID FROM INSERTED i, OXS_OprXSsp x WHERE i.OXS_ID = x.OXS_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXS_ID FROM INSERTED i WHERE i.OXS_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXS_ID FROM INSERTED i WHERE i.OXS_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXS_OPRID FROM INSERTED i 
        WHERE OXS_OPRID IS NOT NULL AND OXS_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXS_SSPID FROM INSERTED i 
        WHERE OXS_SSPID IS NOT NULL AND OXS_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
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
    WHERE TAM_TabelaNazwa = 'OXS_OprXSsp' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXS_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXS_ID FROM #OXS_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXS_OprXSsp', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXS_OprXSsp with (ROWLOCK) (
       OXS_ID, 
       OXS_OPRID, 
       OXS_SSPID, 
       OXS_Numer ) 
    SELECT
       @ustalony_id, 
       OXS_OPRID, 
       OXS_SSPID, 
       OXS_Numer 
    FROM #OXS_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXS_OprXSsp'

END
";
      // Returns the filled object; the SQL is not parsed here, so an error in the text shows up
      // only when the statement reaches the server.
      return _DBStoredObject;
    }
  }
}
