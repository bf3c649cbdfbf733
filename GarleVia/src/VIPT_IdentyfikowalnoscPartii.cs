/*
 * Defines the schema-bound view VIPT_IdentyfikowalnoscPartii. It lists each stock batch created by
 * a warehouse document line that changed stock, with the document date, counterparty, document,
 * invoice link and warehouse. It registers four indexes: a unique clustered one on line and batch,
 * and three more on invoice, warehouse and batch.
 */
namespace GarleVia
{
  public class VIPT_IdentyfikowalnoscPartii
  {
    public static DBView CreateView()
    {
      DBView l_View = new DBView();
      l_View._Name = "VIPT_IdentyfikowalnoscPartii";
      // When dmn_dorid is 1, the name column is the counterparty's two names joined by a space;
      // otherwise it is the document's full number. A null DMN_KONID is joined as KON_ID 0, so
      // such documents appear only if a counterparty row with ID 0 exists.
      l_View._Text = "\r\n" 
+ "CREATE VIEW [dbo].[VIPT_IdentyfikowalnoscPartii]\r\n"
+ "WITH SCHEMABINDING \r\n"
+ "AS\r\n" 
+ "SELECT        dbo.PTM_PartieTowarowMagazynowych.PTM_ID AS VIPT_PTMID, "
+ "dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VIPT_DataDostawy, "
+ "dbo.KON_Kontrahenci.KON_ID AS VIPT_KONID, \r\n"
+ "                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AS VIPT_DMNID, \r\n"
+ "                         CASE WHEN dmn_dorid = 1 THEN dbo.KON_Kontrahenci.KON_Nazwa1 + N' ' + dbo.KON_Kontrahenci.KON_Nazwa2 ELSE dmn_pelnynrdokumentu END AS VIPT_NazwaKontrahenta, \r\n"
+ "                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_FVNID, dbo.DML_DokumentyMagazynoweLinijki.DML_ID AS VIPT_DMLID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID AS VIPT_MAGID,"
+ "\r\n\t\t\t\t\t\t PTM_PTMIDWyslane AS VIPT_PTMIDWyslane"
+ "\r\nFROM            dbo.PTM_PartieTowarowMagazynowych INNER JOIN\r\n" 
+ "                         dbo.DML_DokumentyMagazynoweLinijki ON dbo.PTM_PartieTowarowMagazynowych.PTM_ID = dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID INNER JOIN\r\n"
+ "                         dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID = dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID INNER JOIN\r\n"
+ "                         dbo.KON_Kontrahenci ON ISNULL(dbo.DMN_DokumentyMagazynoweNaglowki.DMN_KONID, 0) = dbo.KON_Kontrahenci.KON_ID\r\n"
+ "WHERE        (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyUtworzeniePartii = 1) AND (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1)\r\n"
+ "\r\n";
      DBIndex l_Index = new DBIndex();
      l_Index = new DBIndex();
      l_Index._name = "IX_VIPT_FVNID";
      l_Index.AddField("DMN_FVNID", false);
      l_View.AddIndex(l_Index);
      l_Index = new DBIndex();
      l_Index._name = "IX_VIPT_MAGID";
      l_Index.AddField("VIPT_MAGID", false);
      l_View.AddIndex(l_Index);
      l_Index = new DBIndex();
      // SQL Server needs an indexed view's unique clustered index before any other index can be
      // built on it; the other three indexes here are non-clustered.
      l_Index._name = "VIPT_IndexMain";
      l_Index._is_unique = true;
      l_Index._is_clustered = true;
      l_Index.AddField("VIPT_DMLID", false);
      l_Index.AddField("VIPT_PTMID", false);
      l_View.AddIndex(l_Index);
      l_Index = new DBIndex();
      l_Index._name = "VIPT_PTMID";
      l_Index.AddField("VIPT_PTMID", false);
      l_View.AddIndex(l_Index);
      return l_View;
    }
  }
}
