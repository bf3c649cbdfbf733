/*
 * Defines the schema-bound view VZWY_ZasobyWyposazenie, which joins each ZXW_ZasXZwy link to its
 * ZWY_ZasobyWyposazenie and ZAS_Zasoby rows to list both names and the link quantity. The inner
 * joins drop links whose ZWY or ZAS row is missing.
 */
using TortaDor;

namespace GarleVia
{
public class VZWY_ZasobyWyposazenie
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VZWY_ZasobyWyposazenie";
        view._Text = @"



CREATE VIEW [dbo].[VZWY_ZasobyWyposazenie]
  WITH SCHEMABINDING
AS
SELECT     dbo.ZWY_ZasobyWyposazenie.ZWY_Nazwa AS VZWY_Nazwa, dbo.ZXW_ZasXZwy.ZXW_ZASID AS VZWY_ZASID, dbo.ZXW_ZasXZwy.ZXW_Ilosc AS VZWY_Ilosc, 
                      dbo.ZWY_ZasobyWyposazenie.ZWY_ID AS VZWY_ZWYID, dbo.ZAS_Zasoby.ZAS_Nazwa AS VZWY_ZASNazwa
FROM         dbo.ZWY_ZasobyWyposazenie INNER JOIN
                      dbo.ZXW_ZasXZwy ON dbo.ZWY_ZasobyWyposazenie.ZWY_ID = dbo.ZXW_ZasXZwy.ZXW_ZWYID INNER JOIN
                      dbo.ZAS_Zasoby ON dbo.ZXW_ZasXZwy.ZXW_ZASID = dbo.ZAS_Zasoby.ZAS_ID




";
		DBIndex ind=new DBIndex();
		// Because this index is unique over VZWY_ZASID and VZWY_ZWYID, one ZAS id can link to a
		// given ZWY id only once, and a duplicate pair in ZXW_ZasXZwy would be rejected.
		ind = new DBIndex();
		ind._name = "IX_VZWY_INDEXMAIN";
		ind._is_unique = true;
		ind._is_clustered = true;
		ind.AddField("VZWY_ZASID", false);
		ind.AddField("VZWY_ZWYID", false);
		view.AddIndex(ind);
        return view;
    }
}

}
