
/*
 * Describes the view VARM_PowiazanieArtykulyMagazynySSP, which pairs each ART_Artykuly row with
 * every SXM_SspXMag row that has the same KRMID. The SQL is kept as text, and three indexes are
 * attached to the view.
 */
namespace GarleVia
{
  public class VARM_PowiazanieArtykulyMagazynySSP
  {
    public static DBView CreateView()
    {
      DBView view = new DBView();
      view._Name = "VARM_PowiazanieArtykulyMagazynySSP";
      // In SQL Server a view can carry a unique clustered index only when it is schema-bound and
      // uses two-part dbo names, as this text does.
      view._Text = @"


CREATE VIEW [dbo].[VARM_PowiazanieArtykulyMagazynySSP]
  WITH SCHEMABINDING
AS
SELECT     dbo.ART_Artykuly.ART_KRMID AS VARM_KRMID, dbo.ART_Artykuly.ART_ID AS VARM_ARTID, dbo.SXM_SspXMag.SXM_SSPID AS VARM_SSPID, 
                      dbo.SXM_SspXMag.SXM_MAGID AS VARM_MAGID
FROM         dbo.ART_Artykuly INNER JOIN
                      dbo.SXM_SspXMag ON dbo.ART_Artykuly.ART_KRMID = dbo.SXM_SspXMag.SXM_KRMID



";
      // These two non-unique indexes support lookups by warehouse and by SSP id.
      DBIndex indexVARM_MAGID = new DBIndex();
      indexVARM_MAGID = new DBIndex();
      indexVARM_MAGID._name = "IX_VARM_MAGID";
      indexVARM_MAGID.AddField("VARM_MAGID", false);
      view.AddIndex(indexVARM_MAGID);
      DBIndex indexVARM_SSPID = new DBIndex();
      indexVARM_SSPID = new DBIndex();
      indexVARM_SSPID._name = "IX_VARM_SSPID";
      indexVARM_SSPID.AddField("VARM_SSPID", false);
      view.AddIndex(indexVARM_SSPID);
      // The unique key (VARM_ARTID, VARM_SSPID) holds only if SXM_SspXMag has at most one MAGID
      // for each KRMID and SSPID pair. For example, two such rows for one KRMID and SSPID would
      // give every article of that KRMID a duplicate key.
      DBIndex indexVARM_IndexMain = new DBIndex();
      indexVARM_IndexMain = new DBIndex();
      indexVARM_IndexMain._name = "VARM_IndexMain";
      indexVARM_IndexMain._is_unique = true;
      indexVARM_IndexMain._is_clustered = true;
      indexVARM_IndexMain.AddField("VARM_ARTID", false);
      indexVARM_IndexMain.AddField("VARM_SSPID", false);
      view.AddIndex(indexVARM_IndexMain);
      return view;
    }
  }
}
