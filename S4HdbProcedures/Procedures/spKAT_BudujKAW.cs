using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Rebuilds the flattened category tree (KAW_KategorieWyplaszczone: each category with itself and
    /// every category above it) for a category and the ones below it: exec spKAT_BudujKAW @KAT_ID, as
    /// the category triggers of 030 call it for a new category, for the old and new parent of a moved
    /// one, and for the categories of an article.
    /// </summary>
    public class spKAT_BudujKAW
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKAT_BudujKAW";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKAT_BudujKAW]
    @KAT_ID int
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Poddrzewo TABLE (KAT_ID int NOT NULL PRIMARY KEY)
    DECLARE @Pary TABLE (Pod int NOT NULL, Nad int NOT NULL)

    -- The category and every category below it.
    INSERT INTO @Poddrzewo (KAT_ID) SELECT KAT_ID FROM KAT_Kategorie WHERE KAT_ID = @KAT_ID
    WHILE @@ROWCOUNT > 0
        INSERT INTO @Poddrzewo (KAT_ID)
        SELECT K.KAT_ID
        FROM KAT_Kategorie K
            JOIN @Poddrzewo P ON K.KAT_KATIDNadrzednej = P.KAT_ID
        WHERE K.KAT_ID NOT IN (SELECT KAT_ID FROM @Poddrzewo)

    -- Each of them with itself and every category above it.
    INSERT INTO @Pary (Pod, Nad) SELECT KAT_ID, KAT_ID FROM @Poddrzewo
    WHILE @@ROWCOUNT > 0
        INSERT INTO @Pary (Pod, Nad)
        SELECT P.Pod, K.KAT_KATIDNadrzednej
        FROM @Pary P
            JOIN KAT_Kategorie K ON K.KAT_ID = P.Nad
        WHERE K.KAT_KATIDNadrzednej IS NOT NULL
          AND NOT EXISTS (SELECT X.Pod FROM @Pary X WHERE X.Pod = P.Pod AND X.Nad = K.KAT_KATIDNadrzednej)

    DELETE FROM KAW_KategorieWyplaszczone WITH (ROWLOCK)
    WHERE KAW_KATIDPod IN (SELECT KAT_ID FROM @Poddrzewo)

    INSERT INTO KAW_KategorieWyplaszczone WITH (ROWLOCK) (KAW_KATIDPod, KAW_KATIDNad, KAW_KATNrNad, KAW_KGRIDNad)
    SELECT P.Pod, P.Nad, K.KAT_Nr, K.KAT_KGRID
    FROM @Pary P
        JOIN KAT_Kategorie K ON K.KAT_ID = P.Nad

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
