/*
 * Describes an indexed view that sums DKB_Kwota and counts rows per DKB_DSRID, grouping null IDs
 * under 0.
 */
using TortaDor;

namespace GarleVia
{
  public class VRAK_RachunkiOperacjeKasowe
  {
    public static DBView CreateView()
    {
      DBView v = new DBView();
      v._Name = "VRAK_RachunkiOperacjeKasowe";
      v._Text =

@"




CREATE VIEW [dbo].[VRAK_RachunkiOperacjeKasowe]
  WITH SCHEMABINDING
AS
SELECT     SUM(DKB_Kwota) AS VRAK_Kwota, ISNULL(DKB_DSRID, 0) AS VRAK_DSRID, COUNT_BIG(*) AS VRAK_Ilosc
FROM         dbo.DKB_DokumentyKasowoBankowe
GROUP BY ISNULL(DKB_DSRID, 0)











";

      //indexes
      DBIndex i = new DBIndex();

      // The first index on a schema-bound view must be unique and clustered; GROUP BY gives one
      // row per VRAK_DSRID, which keeps it unique.
      i = new DBIndex(); i._name = "VRAK_IndexMain";
      i._is_unique = true;
      i._is_clustered = true;
      i.AddField("VRAK_DSRID", false);
      v.AddIndex(i);

      return v;
    }
  }
}
