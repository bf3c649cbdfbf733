using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Articles that belong to more than one basic category of a group (024 Podstawa warns of them at the start of
    /// the back office: the summaries count such an article more than once). A basic category is one of
    /// a group that is both required and exclusive (KGR_CzyKonieczna, KGR_CzyRozdzielna); an article
    /// belongs to it through a link to it or to a category under it. Returns NazwaArtykulu.
    /// </summary>
    public class spAXK_ArtykulyWWieluPodstawowych
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spAXK_ArtykulyWWieluPodstawowych";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spAXK_ArtykulyWWieluPodstawowych]
AS
BEGIN
    SET NOCOUNT ON

    -- Each link of an article climbs the category tree to the nearest basic category (at most 32
    -- levels, so a loop in the tree ends).
    DECLARE @Przypisania TABLE (ARTID int, KATID int, KGRID int, KATIDNadrzednej int, CzyPodstawowa bit)
    INSERT INTO @Przypisania (ARTID, KATID, KGRID, KATIDNadrzednej, CzyPodstawowa)
    SELECT AXK_ARTID, KAT_ID, KAT_KGRID, KAT_KATIDNadrzednej, CASE WHEN KGR_CzyKonieczna = 1 AND KGR_CzyRozdzielna = 1 THEN 1 ELSE 0 END
    FROM AXK_ArtXKat
        JOIN KAT_Kategorie ON KAT_ID = AXK_KATID
        JOIN KGR_KategorieGrupy ON KGR_ID = KAT_KGRID

    DECLARE @Poziom int
    SET @Poziom = 0
    WHILE @Poziom < 32 AND EXISTS (SELECT 1 FROM @Przypisania WHERE CzyPodstawowa = 0 AND KATIDNadrzednej IS NOT NULL)
    BEGIN
        UPDATE p
        SET KATID = KAT_ID, KGRID = KAT_KGRID, KATIDNadrzednej = KAT_KATIDNadrzednej,
            CzyPodstawowa = CASE WHEN KGR_CzyKonieczna = 1 AND KGR_CzyRozdzielna = 1 THEN 1 ELSE 0 END
        FROM @Przypisania p
            JOIN KAT_Kategorie ON KAT_ID = p.KATIDNadrzednej
            JOIN KGR_KategorieGrupy ON KGR_ID = KAT_KGRID
        WHERE p.CzyPodstawowa = 0

        SET @Poziom = @Poziom + 1
    END

    SELECT ART_ID, ART_Nazwa AS NazwaArtykulu
    FROM ART_Artykuly
    WHERE ISNULL(ART_CzyUsuniety, 0) = 0
      AND ART_ID IN (SELECT ARTID FROM @Przypisania WHERE CzyPodstawowa = 1
                     GROUP BY ARTID, KGRID HAVING COUNT(DISTINCT KATID) > 1)
    ORDER BY ART_Nazwa

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
