/*
 * Supplies the definition of a SQL Server trigger that intercepts every INSERT into BRA_Bramki.
 * For ordinary connections the script first rejects bad rows and applies the headquarters rule,
 * stopping at the first failure with an error and a rollback. It then copies the INSERTED rows
 * into a temporary table and walks them with a cursor one at a time. Each row gets an ID and is
 * inserted into BRA_Bramki by the trigger itself. Finally it calls spTZM_ZapiszZmiane once for the
 * whole statement.
 */
namespace LorroVia
{
   /// <summary>
   /// Builds the INSTEAD OF INSERT trigger for BRA_Bramki. It validates new gates, assigns IDs
   /// where needed and copies rows into the table itself.
   /// </summary>
   public class AutoTrigger_BRA_Bramki_Insert
   {
      /// <summary>
      /// Static and stateless: each call returns a new DBStoredObject holding the name, type TR and
      /// the CREATE TRIGGER text, so changing a returned object does not affect later calls.
      /// </summary>
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         // In the script the ID-clash test joins INSERTED to the stored table by BRA_ID. Rows with
         // a NULL BRA_ID never match, and rows with 0 or a negative ID clash only if a stored row
         // has that same value; such rows receive their real ID later in the cursor loop.
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         // Must stay identical to the name after CREATE TRIGGER in _Text, since the two are
         // separate literals and nothing here compares them.
         dbTrigger._Name = "AutoTrigger_BRA_Bramki_Insert";
         // Number test: BRA_Nr values 0 or -3 are refused and 1 passes; a NULL number does not
         // satisfy < 1, so it is not refused here. LEN ignores trailing spaces, so a name of three
         // spaces has length 0 and is refused as empty. The trigger requires type, workstation,
         // destination zone, entry IP, entry port and description; it does not require the source
         // zone, exit IP and port, messages or the blocked flag. Reference tests skip NULLs, so a
         // NULL BRA_BRSIDSkad is accepted, while a non-NULL one must exist in BRS_BramkiStrefy.
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         // Validation runs in this order: ID clash, BRA_Nr below 1, duplicate number, null name,
         // empty name, duplicate name, required fields, then references. The first failure rolls
         // back the whole statement. Service connections (S4HSerwis, S4HSerwisApp, SQLRemoting)
         // skip every check and the headquarters rule.
         dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_BRA_Bramki_Insert
ON BRA_Bramki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BRA_Bramki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BRA_Bramki'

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
    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i, BRA_Bramki x WHERE i.BRA_ID = x.BRA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i, BRA_Bramki x WHERE i.BRA_Nr = x.BRA_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE LEN(i.BRA_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i, BRA_Bramki x WHERE i.BRA_Nazwa = x.BRA_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_BRTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Typ bramki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Stanowisko sterujace bramką.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_BRSIDDokad IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Strefa dokąd wchodzimy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_IPWejscie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola IP kontrolera wejściowego.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_PortWejscie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Port kontrolera wejścia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Opis.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BRA_BRTID FROM INSERTED i 
        WHERE BRA_BRTID IS NOT NULL AND BRA_BRTID NOT IN (SELECT BRT_ID FROM BRT_BramkiTypy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRT_BramkiTypy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BRA_STAID FROM INSERTED i 
        WHERE BRA_STAID IS NOT NULL AND BRA_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BRA_BRSIDSkad FROM INSERTED i 
        WHERE BRA_BRSIDSkad IS NOT NULL AND BRA_BRSIDSkad NOT IN (SELECT BRS_ID FROM BRS_BramkiStrefy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRS_BramkiStrefy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.BRA_BRSIDDokad FROM INSERTED i 
        WHERE BRA_BRSIDDokad IS NOT NULL AND BRA_BRSIDDokad NOT IN (SELECT BRS_ID FROM BRS_BramkiStrefy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRS_BramkiStrefy.'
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
    WHERE TAM_TabelaNazwa = 'BRA_Bramki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #BRA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, BRA_ID FROM #BRA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'BRA_Bramki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO BRA_Bramki with (ROWLOCK) (
       BRA_ID, 
       BRA_Nr, 
       BRA_Nazwa, 
       BRA_BRTID, 
       BRA_STAID, 
       BRA_BRSIDSkad, 
       BRA_BRSIDDokad, 
       BRA_IPWejscie, 
       BRA_PortWejscie, 
       BRA_IPWyjscie, 
       BRA_PortWyjscie, 
       BRA_KomunikatBiletuWaznego, 
       BRA_KomunikatBiletuNiewaznego, 
       BRA_Opis, 
       BRA_CzyZablokowana ) 
    SELECT
       @ustalony_id, 
       BRA_Nr, 
       BRA_Nazwa, 
       BRA_BRTID, 
       BRA_STAID, 
       BRA_BRSIDSkad, 
       BRA_BRSIDDokad, 
       BRA_IPWejscie, 
       BRA_PortWejscie, 
       BRA_IPWyjscie, 
       BRA_PortWyjscie, 
       BRA_KomunikatBiletuWaznego, 
       BRA_KomunikatBiletuNiewaznego, 
       BRA_Opis, 
       BRA_CzyZablokowana 
    FROM #BRA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'BRA_Bramki'

END
";
         // In the script's copy loop, ROW_NUMBER gives each INSERTED row its own NrWiersza_Dodane,
         // because several rows may share BRA_ID 0 or NULL and could not be picked out by ID. For
         // example, inserting rows with BRA_ID 0 and 42 stores the first under an ID from
         // spPodajIDDlaTabeli and the second as 42. Every column is named in both the INSERT list
         // and the SELECT, so a new column is copied only if added to both. With an empty INSERTED
         // the loop does nothing, yet spTZM_ZapiszZmiane still runs.
         return dbTrigger;
      }

   }
}
