/*
 * Defines an INSTEAD OF INSERT trigger on KSA_KontrahenciSaldaAbonamenty and returns it as a
 * DBStoredObject holding its name, type TR and SQL text. For ordinary sessions the trigger first
 * validates the inserted rows as a set, then reads the workstation and table metadata to apply the
 * head-office rule. Only after all checks pass does it copy INSERTED into a numbered temporary
 * table and walk it with a cursor, inserting the rows one at a time. Sessions whose APP_NAME() is
 * one of three listed names skip every check but still go through the cursor.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Holds no state; the static method is its whole content. #KSA_Dodane, the temporary table the
    /// SQL creates, is dropped by SQL Server when the trigger finishes, because it was created
    /// inside the trigger.
    /// </summary>
    public class AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Insert
    {
        /// <summary>
        /// Returns a new object on each call and caches nothing; the SQL is a fixed literal with no
        /// parameters, so every call yields the same trigger body.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Worked case for the SQL below: inserting rows with KSA_ID 0, null and 57 gives the
            // first two fresh IDs from spPodajIDDlaTabeli, one call each, while 57 is stored as
            // given. ROW_NUMBER over (SELECT NULL) numbers the rows in no set order, so which row
            // gets the earlier ID is not fixed. The INSERT names fourteen columns, and a table
            // column missing from both lists is not copied from INSERTED.
            DBStoredObject obdbStoredObject =  new DBStoredObject();
                // This name equals the one in the CREATE TRIGGER statement. The text also names
                // the table literally, both in the metadata lookup and in the spPodajIDDlaTabeli
                // call.
                obdbStoredObject._Name = "AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Insert";
                // Of the foreign keys, only KSA_KONID must be set. KSA_SSGID, both KAT columns,
                // KSA_ARTID, KSA_ZDIID and KSA_POSID may be null and are checked only when given,
                // with both KAT columns tested against KAT_Kategorie. The duplicate check compares
                // INSERTED with rows already in the table, so a null KSA_ID never matches. The
                // workstation lookup matches HOST_NAME() and, when several rows match, takes the
                // one with the latest activity. A missing TAM_TabeleMetadane row leaves the
                // two-way flag at 1, which keeps the head-office block from firing.
                obdbStoredObject._Typ = DBStoredObjectTypes.TR;
                // Order inside the SQL: duplicate ID, missing KSA_KONID, then each foreign key,
                // then the head-office rule; the first failure raises severity 16, rolls back the
                // whole statement and returns. Because the trigger replaces the insert, the cursor
                // loop is the only place rows are written. A row whose KSA_ID is null, zero or
                // negative gets an ID from spPodajIDDlaTabeli; a positive ID is kept as given.
                // Each row is matched back by its number in a numbered copy of INSERTED, so it is
                // inserted once, under its own ID. The variables start at 1, 1, 1, 0, 1 so a host
                // with no STA_Stanowiska row counts as head office and passes. The block applies
                // only when the workstation is not head office, the table is one-way, deletable
                // and sent; the activity date, which defaults to now, is compared against eleven
                // months ahead. spTZM_ZapiszZmiane runs once per statement, after all rows.
                obdbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KSA_KontrahenciSaldaAbonamenty_Insert
ON KSA_KontrahenciSaldaAbonamenty
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KSA_KontrahenciSaldaAbonamenty'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KSA_KontrahenciSaldaAbonamenty'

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
    IF EXISTS (SELECT i.KSA_ID FROM INSERTED i, KSA_KontrahenciSaldaAbonamenty x WHERE i.KSA_ID = x.KSA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KSA_ID FROM INSERTED i WHERE i.KSA_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Kontrahent.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_KONID FROM INSERTED i 
        WHERE KSA_KONID IS NOT NULL AND KSA_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_SSGID FROM INSERTED i 
        WHERE KSA_SSGID IS NOT NULL AND KSA_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_KATIDZrodlo FROM INSERTED i 
        WHERE KSA_KATIDZrodlo IS NOT NULL AND KSA_KATIDZrodlo NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_KATID FROM INSERTED i 
        WHERE KSA_KATID IS NOT NULL AND KSA_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_ARTID FROM INSERTED i 
        WHERE KSA_ARTID IS NOT NULL AND KSA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_ZDIID FROM INSERTED i 
        WHERE KSA_ZDIID IS NOT NULL AND KSA_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KSA_POSID FROM INSERTED i 
        WHERE KSA_POSID IS NOT NULL AND KSA_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'KSA_KontrahenciSaldaAbonamenty' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KSA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KSA_ID FROM #KSA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KSA_KontrahenciSaldaAbonamenty', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KSA_KontrahenciSaldaAbonamenty with (ROWLOCK) (
       KSA_ID, 
       KSA_KONID, 
       KSA_SSGID, 
       KSA_KATIDZrodlo, 
       KSA_KATID, 
       KSA_ARTID, 
       KSA_ZDIID, 
       KSA_POSID, 
       KSA_WartoscDodawana, 
       KSA_WartoscUstawiana, 
       KSA_DataOd, 
       KSA_DataDo, 
       KSA_Wykorzystano, 
       KSA_RodzajAnulowania ) 
    SELECT
       @ustalony_id, 
       KSA_KONID, 
       KSA_SSGID, 
       KSA_KATIDZrodlo, 
       KSA_KATID, 
       KSA_ARTID, 
       KSA_ZDIID, 
       KSA_POSID, 
       KSA_WartoscDodawana, 
       KSA_WartoscUstawiana, 
       KSA_DataOd, 
       KSA_DataDo, 
       KSA_Wykorzystano, 
       KSA_RodzajAnulowania 
    FROM #KSA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KSA_KontrahenciSaldaAbonamenty'

END
";
            return obdbStoredObject;
        }

    }
}
