
/*
 * Returns a DBView whose text creates VFPL_FormyPlatnosciPrzelewNaRecepcje, with a unique
 * clustered index on FPL_ID attached. The view lists FPL_ID for each FPL_FormyPlatnosci row whose
 * SAU row links to a SAT row with SAT_CzyWysylkaDoHotelu = 1.
 */
namespace GarleVia
{
    public class VFPL_FormyPlatnosciPrzelewNaRecepcje
    {
        public static DBView CreateView()
        {

            DBView d_view = new DBView();
            d_view._Name = "VFPL_FormyPlatnosciPrzelewNaRecepcje";
            d_view._Text =
@"



CREATE VIEW [dbo].[VFPL_FormyPlatnosciPrzelewNaRecepcje]
  WITH SCHEMABINDING
AS
SELECT        dbo.FPL_FormyPlatnosci.FPL_ID
FROM            dbo.FPL_FormyPlatnosci INNER JOIN
                         dbo.SAU_SposobyAutoryzacjiTransakcji ON dbo.FPL_FormyPlatnosci.FPL_SAUID = dbo.SAU_SposobyAutoryzacjiTransakcji.SAU_ID INNER JOIN
                         dbo.SAT_SystemyAutoryzacjiTransakcji ON dbo.SAU_SposobyAutoryzacjiTransakcji.SAU_SATID = dbo.SAT_SystemyAutoryzacjiTransakcji.SAT_ID AND 
                         dbo.SAT_SystemyAutoryzacjiTransakcji.SAT_CzyWysylkaDoHotelu = 1

";

            // SQL Server indexes a view only if it is created WITH SCHEMABINDING and uses two-part
            // dbo. names, as the text above does. The first index on a view must be unique and
            // clustered.
            DBIndex di_index;
            di_index = new DBIndex();
            di_index._name = "IX_VFPL_PrzelewNaRecepcje";
            di_index._is_unique = true;
            di_index._is_clustered = true;
            di_index.AddField("FPL_ID", false);

            d_view.AddIndex(di_index);
            return d_view;
        }
    }
}
