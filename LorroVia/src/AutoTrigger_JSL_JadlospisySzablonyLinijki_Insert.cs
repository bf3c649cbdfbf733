/*
 * Supplies the definition of an INSTEAD OF INSERT trigger on JSL_JadlospisySzablonyLinijki as a
 * DBStoredObject of type TR, with the whole CREATE TRIGGER text in _Text. When the connection's
 * application name is none of the three service names, the trigger first checks the whole batch.
 * It rejects an ID that clashes with a stored row, a NULL required field, a reference to a missing
 * row in one of five parent tables, or a change made from a branch workstation. Each rejection
 * raises a severity 16 error, rolls back the transaction and returns. Accepted rows are then
 * inserted one at a time through a cursor, and spTZM_ZapiszZmiane is called once for the table
 * afterwards.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; its only member is the static factory below, so the class only carries one
    /// named trigger definition.
    /// </summary>
    public class AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call from the trigger name, the TR type and the SQL
        /// text; the verbatim string puts its line breaks and quotes into _Text as written. Because
        /// the trigger runs instead of the insert, no row reaches the table unless the trigger's
        /// own INSERT runs, and SQL Server does not fire this INSTEAD OF trigger again for that
        /// inner insert on the same table. Connections named S4HSerwis, S4HSerwisApp or SQLRemoting
        /// skip every check but still have their rows inserted and the change recorded.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The branch rule reads the most recently active STA_Stanowiska row for HOST_NAME()
            // and this table's TAM_TabeleMetadane row. It refuses the insert only when the station
            // is not central, the table is not two-way, not undeletable and is sent, and the
            // activity date is before now plus 11 months. A missing row leaves the preset defaults
            // in place; with no matching station @runCzyCentrala stays 1, so the insert goes
            // through. A NULL activity date becomes GETDATE(), which is still before GETDATE()
            // plus 11 months. JSL_RENID is the only checked reference allowed to be NULL.
            DBStoredObject ret = new DBStoredObject()
            {
                _Name = "AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_JSL_JadlospisySzablonyLinijki_Insert
ON JSL_JadlospisySzablonyLinijki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'JSL_JadlospisySzablonyLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'JSL_JadlospisySzablonyLinijki'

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
    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i, JSL_JadlospisySzablonyLinijki x WHERE i.JSL_ID = x.JSL_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_JSNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_JSNID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_Dzien IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_Dzien.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ZDIID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_ZDIID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_POSID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_POSID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_ARTID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_NrPozycji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_NrPozycji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_ILosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_ILosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.JSL_ID FROM INSERTED i WHERE i.JSL_Zawartosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola JSL_Zawartosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSL_JSNID FROM INSERTED i 
        WHERE JSL_JSNID IS NOT NULL AND JSL_JSNID NOT IN (SELECT JSN_ID FROM JSN_JadlospisySzablonyNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem JSN_JadlospisySzablonyNaglowki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSL_ZDIID FROM INSERTED i 
        WHERE JSL_ZDIID IS NOT NULL AND JSL_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSL_POSID FROM INSERTED i 
        WHERE JSL_POSID IS NOT NULL AND JSL_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSL_ARTID FROM INSERTED i 
        WHERE JSL_ARTID IS NOT NULL AND JSL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.JSL_RENID FROM INSERTED i 
        WHERE JSL_RENID IS NOT NULL AND JSL_RENID NOT IN (SELECT REN_ID FROM REN_RecepturyNaglowki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem REN_RecepturyNaglowki.'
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
    WHERE TAM_TabelaNazwa = 'JSL_JadlospisySzablonyLinijki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #JSL_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, JSL_ID FROM #JSL_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'JSL_JadlospisySzablonyLinijki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO JSL_JadlospisySzablonyLinijki with (ROWLOCK) (
       JSL_ID, 
       JSL_JSNID, 
       JSL_Dzien, 
       JSL_ZDIID, 
       JSL_POSID, 
       JSL_ARTID, 
       JSL_RENID, 
       JSL_NrPozycji, 
       JSL_Wariant, 
       JSL_ILosc, 
       JSL_Zawartosc ) 
    SELECT
       @ustalony_id, 
       JSL_JSNID, 
       JSL_Dzien, 
       JSL_ZDIID, 
       JSL_POSID, 
       JSL_ARTID, 
       JSL_RENID, 
       JSL_NrPozycji, 
       JSL_Wariant, 
       JSL_ILosc, 
       JSL_Zawartosc 
    FROM #JSL_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'JSL_JadlospisySzablonyLinijki'

END
"
            };

            // Rows with a JSL_ID of NULL or 0 or less get a new ID from spPodajIDDlaTabeli.
            // Positive IDs are kept. Each row is matched back by its number in a numbered copy of
            // INSERTED, so it is inserted once, under its own ID.
            return ret;
        }
    }
}
