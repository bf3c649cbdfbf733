/*
 * Supplies a DBStoredObject carrying the name, DBStoredObjectTypes value and CREATE TRIGGER text
 * of an INSTEAD OF INSERT trigger on OXZ_OprXZas; the method only sets fields. Outside the three
 * service application names, the trigger first rejects a statement whose rows repeat an existing
 * OXZ_ID, lack OXZ_OPRID or OXZ_ZASID, or refer to an absent OPR_Operatorzy or ZAS_Zasoby row. It
 * also rejects the statement when the HOST_NAME() workstation and the TAM_TabeleMetadane row meet
 * the rejection condition. It then numbers the rows into #OXZ_Dodane, inserts them one per cursor
 * step with OXZ_Opis copied as given, and finally calls spTZM_ZapiszZmiane for the table.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TortaDor;

namespace LorroVia
{
  /// <summary>
  /// Only a static factory; no state lives here.
  /// </summary>
  public class AutoTrigger_OXZ_OprXZas_Insert
  {
    /// <summary>
    /// Returns a new object per call and performs no database work.
    /// </summary>
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      // Must stay equal to the trigger name inside the text so the two stay in step.
      _DBStoredObject._Name = "AutoTrigger_OXZ_OprXZas_Insert";
      // In the trigger text, rejection needs all of these: @runCzyCentrala 0,
      // @runCzyWysylkaDwukierunkowa 0, @runCzyTabelaNieusuwalna 0, @runCzyWysylacDane 1 and
      // @runDataAktywnosci before now plus 11 months. @runCzyBylaZmianaIstotnychPol is fixed at 1
      // for inserts. Because @runCzyCentrala and @runCzyWysylkaDwukierunkowa default to 1, a
      // missing STA_Stanowiska match or a missing TAM_TabeleMetadane row lets the insert through.
      // Any failed check undoes the whole statement, not only the bad row, since ROLLBACK TRAN
      // ends the transaction. ROW_NUMBER with ORDER BY (SELECT NULL) fixes no order, so which row
      // receives which new id is unspecified.
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // A row whose OXZ_ID is null, zero or negative gets a new id from spPodajIDDlaTabeli. A
      // positive id is kept as given. Each row is matched back by its number in a numbered copy
      // of INSERTED, so it is inserted once, under its own ID. Service applications skip all
      // checks, including the duplicate-id check.
      _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXZ_OprXZas_Insert
ON OXZ_OprXZas
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXZ_OprXZas'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXZ_OprXZas'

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
    IF EXISTS (SELECT i.OXZ_ID FROM INSERTED i, OXZ_OprXZas x WHERE i.OXZ_ID = x.OXZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXZ_ID FROM INSERTED i WHERE i.OXZ_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Operator.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXZ_ID FROM INSERTED i WHERE i.OXZ_ZASID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Zasób.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXZ_OPRID FROM INSERTED i 
        WHERE OXZ_OPRID IS NOT NULL AND OXZ_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.OXZ_ZASID FROM INSERTED i 
        WHERE OXZ_ZASID IS NOT NULL AND OXZ_ZASID NOT IN (SELECT ZAS_ID FROM ZAS_Zasoby))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAS_Zasoby.'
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
    WHERE TAM_TabelaNazwa = 'OXZ_OprXZas' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #OXZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, OXZ_ID FROM #OXZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'OXZ_OprXZas', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO OXZ_OprXZas with (ROWLOCK) (
       OXZ_ID, 
       OXZ_OPRID, 
       OXZ_ZASID, 
       OXZ_Opis ) 
    SELECT
       @ustalony_id, 
       OXZ_OPRID, 
       OXZ_ZASID, 
       OXZ_Opis 
    FROM #OXZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'OXZ_OprXZas'

END
";
      // Hands back the filled object; the SQL text is not checked at this point. Because
      // spTZM_ZapiszZmiane sits after the loop, it runs once per statement, even when INSERTED is
      // empty.
      return _DBStoredObject;
    }
  }
}
