/*
 * Produces a stored-object description whose SQL text defines an INSTEAD OF INSERT trigger on
 * ZXD_DzlXDml. The trigger performs the insert itself, one row at a time through a cursor, so that
 * each row can receive an ID before it is stored.
 */
namespace LorroVia {
    using TortaDor;
    
    
    public class Trigger_ZXD_DzlXDml_InsertNietypowy {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_ZXD_DzlXDml_InsertNietypowy";
            // A ZXD_ID that is null, zero or negative is replaced by the value spPodajIDDlaTabeli
            // returns through its output parameter, while any positive ID is kept. For example,
            // inserting rows with IDs 12 and 0 stores 12 and a newly issued ID.
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Each row is matched back by its number in a numbered copy of INSERTED, so it is
            // inserted once, under its own ID.
            objDBStoredObject._Text = @"
CREATE TRIGGER [dbo].[Trigger_ZXD_DzlXDml_InsertNietypowy]
ON [dbo].[ZXD_DzlXDml]
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ZXD_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ZXD_ID FROM #ZXD_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ZXD_DzlXDml', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ZXD_DzlXDml (
       ZXD_ID, 
       ZXD_DZLID, 
       ZXD_DMLID, 
       ZXD_CzyWyslane ) 
    SELECT
       @ustalony_id, 
       ZXD_DZLID, 
       ZXD_DMLID, 
       ZXD_CzyWyslane 
    FROM #ZXD_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

END

CLOSE Dodane
DEALLOCATE Dodane

END";
            return objDBStoredObject;
        }
    }
}
