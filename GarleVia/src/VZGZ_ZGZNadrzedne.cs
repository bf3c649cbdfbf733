/*
 * Defines the schema-bound view VZGZ_ZGZNadrzedne, which counts ZGZ_ZywienieGrupyZywieniowe rows
 * per non-null ZGZ_ZGZIDNadrzedna. Rows without a parent are left out, and each parent appears
 * once with its child count.
 */
using TortaDor;

namespace GarleVia
{
public class VZGZ_ZGZNadrzedne
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VZGZ_ZGZNadrzedne";
        view._Text = @"CREATE VIEW dbo.VZGZ_ZGZNadrzedne
WITH SCHEMABINDING 
AS
SELECT     ZGZ_ZGZIDNadrzedna AS VZGZ_ID, COUNT_BIG(*) AS VZGZ_Ilosc
FROM         dbo.ZGZ_ZywienieGrupyZywieniowe
WHERE     (ZGZ_ZGZIDNadrzedna IS NOT NULL)
GROUP BY ZGZ_ZGZIDNadrzedna
";
		DBIndex ind=new DBIndex();
		// The unique clustered index on VZGZ_ID materializes these counts.
		ind = new DBIndex();
		ind._name = "VZGZ_IndexMain";
		ind._is_unique = true;
		ind._is_clustered = true;
		ind.AddField("VZGZ_ID", false);
		view.AddIndex(ind);
        return view;
    }
}

}
