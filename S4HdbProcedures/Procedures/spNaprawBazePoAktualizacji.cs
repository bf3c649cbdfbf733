using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Repairs after an update: 027 DBCreator runs it after spStartBazyDanych at the end of CREATE and
    /// UPDATE (declare @i int exec @i=spNaprawBazePoAktualizacji select isnull(@i,0) as V) and 011
    /// InstallHelper after an installation. It returns 0 on success and no result set.
    /// </summary>
    public class spNaprawBazePoAktualizacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spNaprawBazePoAktualizacji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spNaprawBazePoAktualizacji]
AS
BEGIN
    SET NOCOUNT ON

    -- TID_TabeleID: an update can bring rows in without the insert triggers (DBCreator drops the
    -- triggers while it changes tables and merges or renames old ones), so a table may hold keys
    -- above its counter. Each counter is raised to its table's largest key (prefix_ID), so
    -- spPodajIDDlaTabeli never gives out an ID already taken. Counters of tables that no longer
    -- exist are left as they are.
    DECLARE @NazwaTabeli varchar(100), @MaxID bigint, @SQL nvarchar(500)
    DECLARE Liczniki CURSOR LOCAL FAST_FORWARD FOR
        SELECT TID_NazwaTabeli FROM TID_TabeleID WHERE OBJECT_ID(TID_NazwaTabeli, 'U') IS NOT NULL
    OPEN Liczniki

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Liczniki INTO @NazwaTabeli
        IF @@FETCH_STATUS <> 0
            BREAK

        SET @MaxID = NULL
        SET @SQL = N'SELECT @MaxID = MAX(' + QUOTENAME(LEFT(@NazwaTabeli, 3) + '_ID') + N') FROM dbo.' + QUOTENAME(@NazwaTabeli)
        EXEC sp_executesql @SQL, N'@MaxID bigint OUTPUT', @MaxID = @MaxID OUTPUT

        UPDATE TID_TabeleID WITH (ROWLOCK)
        SET TID_OstatnieID = @MaxID
        WHERE TID_NazwaTabeli = @NazwaTabeli AND TID_OstatnieID < @MaxID
    END

    CLOSE Liczniki
    DEALLOCATE Liczniki

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
