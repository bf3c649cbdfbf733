namespace LorroVia {
    using TortaDor;
    
    
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger that gives ZXD_DzlXDml rows a key. A ZXD_ID that is
    /// null, zero or negative is replaced by one from spPodajIDDlaTabeli, and a positive one is
    /// kept.
    /// </summary>
    public class Trigger_ZXD_DzlXDml_InsertNietypowy {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_ZXD_DzlXDml_InsertNietypowy";
            objDBStoredObject._Typ = DBStoredObjectTypes.SQLStatement;
            // Each cursor pass copies every inserted row whose ZXD_ID matches the fetched one,
            // with null read as 0. Several rows without an ID are therefore all inserted on every
            // pass. For example, two rows with null ID give four rows.
            objDBStoredObject._Text = @"
CREATE TRIGGER [dbo].[Trigger_ZXD_DzlXDml_InsertNietypowy]
ON [dbo].[ZXD_DzlXDml]
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)

DECLARE @id BIGINT, @ustalony_id BIGINT 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT ZXD_ID FROM INSERTED 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @id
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
    FROM INSERTED 
    WHERE ISNULL(ZXD_ID, 0) = ISNULL(@id, 0)

END

CLOSE Dodane
DEALLOCATE Dodane

END";
            return objDBStoredObject;
        }
    }
}
