/*
 * Defines the schema-bound view VDSS_WidokScalonychDokumentow. It pairs each merged document in
 * DSS_DokumentySprzedazyScalanie with the sales lines linked to it through DXS_DslXDss, and gives
 * the view a unique clustered index.
 */
namespace GarleVia
{
  public class VDSS_WidokScalonychDokumentow
  {
    public static DBView CreateView()
    {
      DBView l_View = new DBView();
      l_View._Name = "VDSS_WidokScalonychDokumentow";
      l_View._Text = "CREATE VIEW dbo.VDSS_WidokScalonychDokumentow\r\nWITH SCHEMABINDING \r\nAS\r\n" 
+ "SELECT        dbo.DSS_DokumentySprzedazyScalanie.DSS_ID, dbo.DSS_DokumentySprzedazyScalanie.DSS_Nazwa, dbo.DXS_DslXDss.DXS_DSLID AS DSS_DSLID, dbo.DSS_DokumentySprzedazyScalanie.DSS_RZMID\r\n" 
+ "FROM            dbo.DSS_DokumentySprzedazyScalanie INNER JOIN\r\n" 
+ "                         dbo.DXS_DslXDss ON dbo.DSS_DokumentySprzedazyScalanie.DSS_ID = dbo.DXS_DslXDss.DXS_DSSID\r\n";
      DBIndex l_Index = new DBIndex();
      l_Index = new DBIndex();
      // A unique clustered index on (DSS_DSLID, DSS_ID) materialises the view; SQL Server allows
      // that only for schema-bound views that use two-part names, as this text does.
      l_Index._name = "VDSS_IndexMain";
      l_Index._is_unique = true;
      l_Index._is_clustered = true;
      l_Index.AddField("DSS_DSLID", false);
      l_Index.AddField("DSS_ID", false);
      l_View.AddIndex(l_Index);
      return l_View;
    }
  }
}
