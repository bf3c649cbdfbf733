/*
 * Builds a new DBStoredObject whose text creates an INSTEAD OF INSERT trigger on PXK_PrnXKog, so
 * inserted rows reach the table only through the trigger's own INSERT. For connections outside the
 * three listed application names, the trigger first checks the incoming rows and applies the
 * branch-station rule, and it rolls back on any failure. It then copies the rows into a numbered
 * temporary table. Each row is inserted under either its given ID or a new one. Finally it calls
 * spTZM_ZapiszZmiane for the table.
 */
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PXK_PrnXKog_Insert
  {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
          // In the SQL, inserting rows with PXK_ID 0, NULL and 42 takes two IDs from
          // spPodajIDDlaTabeli and keeps 42. Only PXK_ID, PXK_KOGID and PXK_PRNID are copied into
          // the table, and an insert of zero rows still reaches spTZM_ZapiszZmiane.
          TortaDor.DBStoredObject sob = new TortaDor.DBStoredObject();
          // _Name is the same string as the trigger name in the CREATE TRIGGER text.
          sob._Name = "AutoTrigger_PXK_PrnXKog_Insert";
          // The branch-station rule reads the STA_Stanowiska row whose STA_NazwaKomputera equals
          // HOST_NAME(), taking the newest STA_DataOstatniejAktywnosci first, and the
          // TAM_TabeleMetadane row for PXK_PrnXKog. It fails only when all of these hold: the
          // station is not central, the table is not two-way, it is not marked undeletable,
          // sending is on, and the activity date is before today plus 11 months. A null activity
          // date becomes GETDATE(), which passes that date test. If either lookup finds no row,
          // @runCzyCentrala or @runCzyWysylkaDwukierunkowa keeps its default of 1, so the rule
          // does not fire.
          sob._Typ = TortaDor.DBStoredObjectTypes.TR;
          // Each check rolls back the whole batch on the first failure, in this order: duplicate
          // ID, null KOGID, null PRNID, unknown KOG_KontrahenciGrupy, unknown
          // PRN_PromocjeNaglowki, then the branch-station rule. Service connections skip all of
          // these. The cursor treats an ID that is null, 0 or negative as missing and takes a new
          // one from spPodajIDDlaTabeli. Each row is matched back by its number in a numbered
          // copy of INSERTED, so it is inserted once, under its own ID. spTZM_ZapiszZmiane runs
          // once, after the cursor is closed.
          sob._Text =  
@"
CREATE TRIGGER AutoTrigger_PXK_PrnXKog_Insert
ON PXK_PrnXKog
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXK_PrnXKog'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXK_PrnXKog'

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
    IF EXISTS (SELECT i.PXK_ID FROM INSERTED i, PXK_PrnXKog x WHERE i.PXK_ID = x.PXK_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXK_ID FROM INSERTED i WHERE i.PXK_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Klienci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXK_ID FROM INSERTED i WHERE i.PXK_PRNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Promocja.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXK_KOGID FROM INSERTED i 
        WHERE PXK_KOGID IS NOT NULL AND PXK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.PXK_PRNID FROM INSERTED i 
        WHERE PXK_PRNID IS NOT NULL AND PXK_PRNID NOT IN (SELECT PRN_ID FROM PRN_PromocjeNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PRN_PromocjeNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'PXK_PrnXKog' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #PXK_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, PXK_ID FROM #PXK_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'PXK_PrnXKog', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO PXK_PrnXKog with (ROWLOCK) (
       PXK_ID, 
       PXK_KOGID, 
       PXK_PRNID ) 
    SELECT
       @ustalony_id, 
       PXK_KOGID, 
       PXK_PRNID 
    FROM #PXK_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'PXK_PrnXKog'

END
";
          // The caller receives the object with _Name, _Typ and _Text set; nothing else is filled
          // in here.
          return sob;
        }
  }
}
