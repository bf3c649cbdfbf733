/*
 * Returns a DBView with the CREATE VIEW text of a schema-bound view. For each FVN_FVGID, the view
 * counts the FVN_FakturyVATNaglowki rows with FVN_CzyZaliczkowa = 0, and it gets a unique
 * clustered index on that column.
 */
namespace GarleVia
{
    public class VFVZ_WidokFakturyZaliczkoweRozliczone
    {
        public static DBView CreateView()
        {
            DBView _res = new DBView();
            _res._Name = "VFVZ_WidokFakturyZaliczkoweRozliczone";
            _res._Text = @"






CREATE VIEW [dbo].[VFVZ_WidokFakturyZaliczkoweRozliczone]
WITH SCHEMABINDING 
AS
SELECT     FVN_FVGID AS VFVZ_FVGID, COUNT_BIG(*) AS VFVZ_Ilosc
FROM         dbo.FVN_FakturyVATNaglowki
WHERE     (FVN_FVGID IS NOT NULL) AND (FVN_CzyZaliczkowa = 0)
GROUP BY FVN_FVGID


";

            // GROUP BY leaves one row per VFVZ_FVGID, so the unique index holds; SQL Server
            // requires SCHEMABINDING and COUNT_BIG(*) for a grouped indexed view.
            DBIndex _index;
            _index = new DBIndex();
            _index._name = "VFVZ_IndexMain";
            _index._is_unique = true;
            _index._is_clustered = true;
            _index.AddField("VFVZ_FVGID", false);
            _res.AddIndex(_index);


            return _res;

        }
    }
}
