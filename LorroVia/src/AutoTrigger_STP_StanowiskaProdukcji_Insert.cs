/*
 * Builds an INSTEAD OF INSERT trigger on STP_StanowiskaProdukcji and returns it as a
 * DBStoredObject whose text is joined from five pieces. For callers other than the three service
 * applications, the trigger runs a chain of checks over INSERTED. On the first failure it raises
 * an error, rolls back and returns before any row is written. It then copies INSERTED into a
 * numbered temp table and walks it with a cursor. Rows without a positive ID get a new one from
 * spPodajIDDlaTabeli, and each row is inserted on its own. Finally it calls spTZM_ZapiszZmiane
 * once for the table.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF INSERT trigger for STP_StanowiskaProdukcji, which validates new rows
    /// and assigns their IDs before writing them itself.
    /// </summary>
    public class AutoTrigger_STP_StanowiskaProdukcji_Insert
    {
        /// <summary>
        /// Builds the trigger text piece by piece; the pieces must stay in this order because the
        /// last one closes the outer BEGIN opened in the header.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // In the check chain, the first failing test decides the message, because each test
            // ends with RETURN. A comparison with NULL is never true, so a null STP_Nr fails only
            // the IS NULL test, while 0 or -5 fails the test for Nr below 1. LEN ignores trailing
            // spaces, so a name made only of spaces counts as empty.
            // STP_MAGIDSPrawdzaniaStanuProduktu has no null test, so it may be null. If it is set,
            // it must exist in MAG_Magazyny, like the other three warehouse IDs.
            var dbObj = new DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER text below, and nothing in the code
            // ties the two together, so a rename must change both.
            dbObj._Name = "AutoTrigger_STP_StanowiskaProdukcji_Insert";
            // In the body, ROW_NUMBER with ORDER BY (SELECT NULL) gives each inserted row a
            // distinct number in #STP_Dodane, in no set order, and each INSERT picks exactly one
            // row by that number. Example: two rows arriving with STP_ID 0 and 12 get numbers 1
            // and 2 in some order. The row with 0 takes a new ID from spPodajIDDlaTabeli, and the
            // other is stored as 12. ISNULL treats a null ID like 0.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // INSTEAD OF INSERT means the rows are written only by the INSERT inside the trigger
            // body; if that statement is dropped, nothing is stored.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_STP_StanowiskaProdukcji_Insert
ON STP_StanowiskaProdukcji
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON
";
            // Checks run only for callers other than the three named service applications, so
            // replication traffic skips validation and the head-office rule. The run flags start
            // at values under which the rule never fires, so a missing workstation or metadata row
            // lets the change through.
            dbObj._Text += @"
DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STP_StanowiskaProdukcji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STP_StanowiskaProdukcji'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.STP_ID FROM INSERTED i, STP_StanowiskaProdukcji x WHERE i.STP_ID = x.STP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i, STP_StanowiskaProdukcji x WHERE i.STP_Nr = x.STP_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE LEN(i.STP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i, STP_StanowiskaProdukcji x WHERE i.STP_Nazwa = x.STP_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDPobraniaSurowcow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn pobrania surowców.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDDostarczeniaPolproduktow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn dostarczenia połproduktów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STP_ID FROM INSERTED i WHERE i.STP_MAGIDProduktowGotowych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Magazyn wyrobów gotowych.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STP_MAGIDPobraniaSurowcow FROM INSERTED i 
        WHERE STP_MAGIDPobraniaSurowcow IS NOT NULL AND STP_MAGIDPobraniaSurowcow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STP_MAGIDDostarczeniaPolproduktow FROM INSERTED i 
        WHERE STP_MAGIDDostarczeniaPolproduktow IS NOT NULL AND STP_MAGIDDostarczeniaPolproduktow NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STP_MAGIDProduktowGotowych FROM INSERTED i 
        WHERE STP_MAGIDProduktowGotowych IS NOT NULL AND STP_MAGIDProduktowGotowych NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.STP_MAGIDSPrawdzaniaStanuProduktu FROM INSERTED i 
        WHERE STP_MAGIDSPrawdzaniaStanuProduktu IS NOT NULL AND STP_MAGIDSPrawdzaniaStanuProduktu NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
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
    WHERE TAM_TabelaNazwa = 'STP_StanowiskaProdukcji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #STP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, STP_ID FROM #STP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'STP_StanowiskaProdukcji', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO STP_StanowiskaProdukcji with (ROWLOCK) (
       STP_ID, 
       STP_Nr, 
       STP_Nazwa, 
       STP_MAGIDPobraniaSurowcow, 
       STP_MAGIDDostarczeniaPolproduktow, 
       STP_MAGIDProduktowGotowych, 
       STP_MAGIDSPrawdzaniaStanuProduktu ) 
    SELECT
       @ustalony_id, 
       STP_Nr, 
       STP_Nazwa, 
       STP_MAGIDPobraniaSurowcow, 
       STP_MAGIDDostarczeniaPolproduktow, 
       STP_MAGIDProduktowGotowych, 
       STP_MAGIDSPrawdzaniaStanuProduktu 
    FROM #STP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane
";
            // Runs once per statement after every row is written, including for the service
            // applications.
            dbObj._Text = dbObj._Text + @"
exec dbo.spTZM_ZapiszZmiane 'STP_StanowiskaProdukcji'
";
            // Closes the BEGIN opened in the header text.
            dbObj._Text = dbObj._Text + @"
END
";
            // The head-office rule rejects the insert only when all its conditions hold at once.
            // Example: the newest STA_Stanowiska row for HOST_NAME() joins a view row with
            // VSSP_CzyCentrala 0. The TAM_TabeleMetadane row for the table has two-way sending 0,
            // non-deletable 0 and send-data 1. @runCzyBylaZmianaIstotnychPol stays 1 because
            // nothing changes it, and an activity date of today is earlier than eleven months
            // ahead, so the error is raised. A workstation whose view row has CzyCentrala 1
            // passes.
            return dbObj;
        }
    }
}
