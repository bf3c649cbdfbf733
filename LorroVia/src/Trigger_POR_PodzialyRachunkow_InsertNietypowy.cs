/*
 * Supplies, in a DBStoredObject, the SQL of an INSTEAD OF INSERT trigger on POR_PodzialyRachunkow
 * that checks every row of the statement before writing any. Unlike the triggers that test
 * APP_NAME(), it applies its checks to every caller. The order is: ID clash with stored rows, then
 * the three required fields, then both DSL references against DSL_DokumentySprzedazyLinijki. The
 * first failure raises an error, rolls back the transaction and returns. Rows that pass are
 * inserted one by one through a cursor over a numbered copy of INSERTED.
 */
namespace LorroVia
{
    using TortaDor;
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for POR_PodzialyRachunkow. Both DSL references and the
    /// quantity must be set, and both lines must exist in DSL_DokumentySprzedazyLinijki.
    /// </summary>
    public class Trigger_POR_PodzialyRachunkow_InsertNietypowy
    {
        /// <summary>
        /// Builds and returns the definition only; nothing is executed against a database here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			DBStoredObject dbObj = new DBStoredObject();
			// The name equals the trigger name inside the CREATE TRIGGER text assigned to _Text.
			dbObj._Name = "Trigger_POR_PodzialyRachunkow_InsertNietypowy";
			// Example: an insert of two rows whose second row has a POR_DSLIDDokadWlozono matching
			// no DSL_DokumentySprzedazyLinijki row fails on the last check, so the rollback leaves
			// neither row written. The IS NOT NULL tests in those two existence checks always
			// hold, because null references were refused earlier.
			dbObj._Typ = DBStoredObjectTypes.TR;
			// POR_CzyWyslane is always stored as 0, whatever the caller sent. A POR_ID that is
			// null, zero or negative is replaced by one from spPodajIDDlaTabeli. Each row is
			// matched back by its number in a numbered copy of INSERTED, so it is inserted once,
			// under its own ID. No change is recorded in spTZM_ZapiszZmiane.
			dbObj._Text = @"
CREATE TRIGGER [dbo].[Trigger_POR_PodzialyRachunkow_InsertNietypowy]
ON [dbo].[POR_PodzialyRachunkow]
INSTEAD OF INSERT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'POR_PodzialyRachunkow'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'POR_PodzialyRachunkow'

    IF EXISTS (SELECT i.POR_ID FROM INSERTED i, POR_PodzialyRachunkow x WHERE i.POR_ID = x.POR_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.POR_ID FROM INSERTED i WHERE i.POR_DSLIDSkadWzieto IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola POR_DSLIDSkadWzieto.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.POR_ID FROM INSERTED i WHERE i.POR_DSLIDDokadWlozono IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola POR_DSLIDDokadWlozono.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS (SELECT i.POR_ID FROM INSERTED i WHERE i.POR_Ilosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola POR_Ilosc.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END


    IF EXISTS(SELECT i.POR_DSLIDSkadWzieto FROM INSERTED i 
        WHERE POR_DSLIDSkadWzieto IS NOT NULL AND POR_DSLIDSkadWzieto NOT IN (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DSL_DokumentySprzedazyLinijki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END

    IF EXISTS(SELECT i.POR_DSLIDDokadWlozono FROM INSERTED i 
        WHERE POR_DSLIDDokadWlozono IS NOT NULL AND POR_DSLIDDokadWlozono NOT IN (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DSL_DokumentySprzedazyLinijki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END


    DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
    SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #POR_Dodane FROM INSERTED 
    DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, POR_ID FROM #POR_Dodane 
    OPEN Dodane

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
        IF @@FETCH_STATUS <> 0
            BREAK

        SET @ustalony_id = NULL
        IF ISNULL(@id,0) <= 0
        BEGIN
            EXEC spPodajIDDlaTabeli 'POR_PodzialyRachunkow', @ustalony_id OUTPUT 
        END
        ELSE
        BEGIN
            SET @ustalony_id = @id
        END

        INSERT INTO POR_PodzialyRachunkow (
           POR_ID, POR_DSLIDSkadWzieto, POR_DSLIDDokadWlozono, 
           POR_Ilosc, POR_CzyWyslane ) 
        SELECT
           @ustalony_id, POR_DSLIDSkadWzieto, POR_DSLIDDokadWlozono, 
           POR_Ilosc, 0 
        FROM #POR_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza
    END

    CLOSE Dodane
    DEALLOCATE Dodane

    

END




";
			// The #POR_Dodane copy keeps every INSERTED column, but beside the chosen ID only both
			// DSL references and POR_Ilosc are taken from it.
			return dbObj;
        }
    }
}
