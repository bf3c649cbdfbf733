/*
 * Defines the schema-bound view VREL_WidokRecepturyLinijkiZamienniki, which counts
 * REL_RecepturyLinijki rows per REL_RELIDPodstawowej; for example, three lines pointing at 10 give
 * the row (10, 3).
 */
using TortaDor;

namespace GarleVia
{
public class VREL_WidokRecepturyLinijkiZamienniki
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VREL_WidokRecepturyLinijkiZamienniki";
        view._Text = @"
CREATE VIEW [dbo].[VREL_WidokRecepturyLinijkiZamienniki]
WITH SCHEMABINDING
AS
SELECT        REL_RELIDPodstawowej AS VREL_RELID,COUNT_BIG(*) AS ILosc
FROM            dbo.REL_RecepturyLinijki
GROUP BY REL_RELIDPodstawowej

";
		DBIndex ind=new DBIndex();
		// The unique clustered index on VREL_RELID materializes the counts, and SQL Server
		// requires the COUNT_BIG(*) for an indexed view that uses GROUP BY.
		ind = new DBIndex();
		ind._name = "IX_VREL_ZamiennikiMain";
		ind._is_unique = true;
		ind._is_clustered = true;
		ind.AddField("VREL_RELID", false);
		view.AddIndex(ind);
        return view;
    }
}

}
