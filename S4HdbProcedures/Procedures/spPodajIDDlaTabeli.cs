using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A new key for a row of the named table: EXEC spPodajIDDlaTabeli 'ZAS_Zasoby', @ustalony_id OUTPUT,
    /// as the insert triggers of 030 call it for a row whose ID is null or not positive (the other
    /// callers pass their own OUTPUT variable, bigint or int).
    /// </summary>
    public class spPodajIDDlaTabeli
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPodajIDDlaTabeli";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPodajIDDlaTabeli]
    @NazwaTabeli varchar(100),
    @ID bigint OUTPUT
AS
BEGIN
    SET NOCOUNT ON

    -- The table's counter in TID_TabeleID holds the last ID given out: raise it by one and return
    -- it. The UPDATE reads and writes the counter in one statement, so two callers never get the
    -- same ID.
    SET @ID = NULL
    UPDATE TID_TabeleID WITH (ROWLOCK)
    SET @ID = TID_OstatnieID = TID_OstatnieID + 1
    WHERE TID_NazwaTabeli = @NazwaTabeli

    IF @ID IS NULL
    BEGIN
        -- First ID for this table: one above the largest key it already holds (the insert triggers
        -- keep a positive ID given by the caller), and the counter starts there. The key column is
        -- the table's prefix with _ID (ZAS_Zasoby: ZAS_ID).
        DECLARE @SQL nvarchar(500)
        SET @SQL = N'SELECT @MaxID = MAX(' + QUOTENAME(LEFT(@NazwaTabeli, 3) + '_ID') + N') FROM dbo.' + QUOTENAME(@NazwaTabeli)
        EXEC sp_executesql @SQL, N'@MaxID bigint OUTPUT', @MaxID = @ID OUTPUT

        SET @ID = ISNULL(@ID, 0) + 1
        INSERT INTO TID_TabeleID WITH (ROWLOCK) (TID_NazwaTabeli, TID_OstatnieID)
        VALUES (@NazwaTabeli, @ID)
    END

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
