namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds an INSTEAD OF INSERT trigger that assigns an ID through spPodajIDDlaTabeli when
    /// DSC_ID is null or not positive, and otherwise keeps the given ID. Each row is matched back
    /// by its number in a numbered copy of INSERTED, so it is inserted once, under its own ID. It
    /// applies no validation.
    /// </summary>
    public class Trigger_DSC_DokumentySprzedazyCechy_InsertNietypowy
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_DSC_DokumentySprzedazyCechy_InsertNietypowy";
            dbObj._Typ=DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER [dbo].[Trigger_DSC_DokumentySprzedazyCechy_InsertNietypowy]
ON [dbo].[DSC_DokumentySprzedazyCechy]
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON


DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #DSC_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, DSC_ID FROM #DSC_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'DSC_DokumentySprzedazyCechy', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO DSC_DokumentySprzedazyCechy (
       DSC_ID, 
       DSC_DSLID, 
       DSC_CechaP, 
       DSC_CechaR, 
       DSC_CechaK, 
       DSC_CzyWyslane ) 
    SELECT
       @ustalony_id, 
       DSC_DSLID, 
       DSC_CechaP, 
       DSC_CechaR, 
       DSC_CechaK, 
       DSC_CzyWyslane 
    FROM #DSC_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza
END
CLOSE Dodane
DEALLOCATE Dodane

END
";
            return dbObj;
        }
    }
}
