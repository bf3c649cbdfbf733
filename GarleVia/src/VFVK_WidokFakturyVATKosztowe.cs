/*
 * Returns a schema-bound view that counts, for each FVN_FakturyVATNaglowki row, its
 * FVL_FakturyVATLinijki rows that have an FVL_ARTID. Only headers whose FVR_FakturyVATRejestry row
 * has FVR_FVTID = 2 are included. A unique clustered index is attached so SQL Server can store the
 * view's result.
 */
using System;
using TortaDor;

namespace GarleVia
{
 public class VFVK_WidokFakturyVATKosztowe
 {
  public static DBView CreateView()
   {
    DBView view;
    view = new DBView();
    view._Name = "VFVK_WidokFakturyVATKosztowe";
    view._Text = Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "" + Environment.NewLine;
    view._Text = view._Text + "CREATE VIEW [dbo].[VFVK_WidokFakturyVATKosztowe]" + Environment.NewLine;
    // SQL Server accepts a clustered index on a view only under certain conditions. This view
    // meets them with SCHEMABINDING, dbo. two-part names, and COUNT_BIG(*) alongside GROUP BY.
    view._Text = view._Text + "WITH SCHEMABINDING " + Environment.NewLine;
    view._Text = view._Text + "AS" + Environment.NewLine;
    view._Text = view._Text + "SELECT     dbo.FVN_FakturyVATNaglowki.FVN_ID AS VFVK_FVNID, COUNT_BIG(*) AS VFVK_Ilosc" + Environment.NewLine;
    view._Text = view._Text + "FROM         dbo.FVN_FakturyVATNaglowki INNER JOIN" + Environment.NewLine;
    view._Text = view._Text + "                      dbo.FVR_FakturyVATRejestry ON dbo.FVN_FakturyVATNaglowki.FVN_FVRID = dbo.FVR_FakturyVATRejestry.FVR_ID AND dbo.FVR_FakturyVATRejestry.FVR_FVTID = 2 INNER JOIN" + Environment.NewLine;
    // The inner joins drop headers with no qualifying line. A header with three lines, one of them
    // with a NULL FVL_ARTID, gets VFVK_Ilosc 2. A header whose lines all lack FVL_ARTID does not
    // appear at all.
    view._Text = view._Text + "                      dbo.FVL_FakturyVATLinijki ON dbo.FVN_FakturyVATNaglowki.FVN_ID = dbo.FVL_FakturyVATLinijki.FVL_FVNID AND dbo.FVL_FakturyVATLinijki.FVL_ARTID IS NOT NULL" + Environment.NewLine;
    view._Text = view._Text + "GROUP BY dbo.FVN_FakturyVATNaglowki.FVN_ID" + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    DBIndex index;
    index = new DBIndex();
    // GROUP BY FVN_ID gives each row a distinct VFVK_FVNID, which the unique clustered index
    // relies on.
    index._name = "VFVK_IndexMain";
    index._is_unique = true;
    index._is_clustered = true;
    index.AddField("VFVK_FVNID", false);
    view.AddIndex(index);
    return view;
   }


 }
}
