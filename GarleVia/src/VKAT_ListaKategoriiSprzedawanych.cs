/*
 * Returns a schema-bound, indexed view of KAT_Kategorie rows that are linked through AXK_ArtXKat
 * to ART_Artykuly rows meeting three conditions: ART_CzySprzedawany = 1,
 * ART_CzyZablokowanySprzedazowo = 0 and ART_CzyUsuniety = 0. KAT_ILosc holds the count of such
 * links. Categories with no matching link produce no row.
 */
using System;
using TortaDor;

namespace GarleVia
{
 public class VKAT_ListaKategoriiSprzedawanych
 {
  public static DBView CreateView()
   {
    DBView view;
    view = new DBView();
    view._Name = "VKAT_ListaKategoriiSprzedawanych";
    view._Text = "CREATE VIEW dbo.VKAT_ListaKategoriiSprzedawanych" + Environment.NewLine;
    view._Text = view._Text + "WITH SCHEMABINDING " + Environment.NewLine;
    view._Text = view._Text + "AS" + Environment.NewLine;
    // COUNT_BIG(*) counts joined rows that pass the WHERE filter. For example, a category linked
    // to four ART rows, one of which fails the filter, gets 3.
    view._Text = view._Text + "SELECT        dbo.KAT_Kategorie.KAT_ID, dbo.KAT_Kategorie.KAT_Skrot, dbo.KAT_Kategorie.KAT_Nazwa, COUNT_BIG(*) AS KAT_ILosc, dbo.KAT_Kategorie.KAT_CzyCechaP, dbo.KAT_Kategorie.KAT_CzyCechaR, " + Environment.NewLine;
    view._Text = view._Text + "                         dbo.KAT_Kategorie.KAT_CzyCechaK" + Environment.NewLine;
    view._Text = view._Text + "FROM            dbo.KAT_Kategorie INNER JOIN" + Environment.NewLine;
    view._Text = view._Text + "                         dbo.AXK_ArtXKat ON dbo.KAT_Kategorie.KAT_ID = dbo.AXK_ArtXKat.AXK_KATID INNER JOIN" + Environment.NewLine;
    view._Text = view._Text + "                         dbo.ART_Artykuly ON dbo.AXK_ArtXKat.AXK_ARTID = dbo.ART_Artykuly.ART_ID" + Environment.NewLine;
    view._Text = view._Text + "WHERE        (dbo.ART_Artykuly.ART_CzySprzedawany = 1) AND (dbo.ART_Artykuly.ART_CzyZablokowanySprzedazowo = 0) AND (dbo.ART_Artykuly.ART_CzyUsuniety = 0)" + Environment.NewLine;
    // Every selected KAT column is repeated in GROUP BY because SQL requires each non-aggregated
    // column there. This line ends without a newline, which the next line appends.
    view._Text = view._Text + "GROUP BY dbo.KAT_Kategorie.KAT_ID, dbo.KAT_Kategorie.KAT_Skrot, dbo.KAT_Kategorie.KAT_Nazwa, dbo.KAT_Kategorie.KAT_CzyCechaP, dbo.KAT_Kategorie.KAT_CzyCechaR, dbo.KAT_Kategorie.KAT_CzyCechaK" ;
    view._Text = view._Text + Environment.NewLine;
    DBIndex index;
    index = new DBIndex();
    index._name = "VKAT_IndexMain";
    index._is_unique = true;
    index._is_clustered = true;
    index.AddField("KAT_ID", false);
    view.AddIndex(index);

    return view;
   }
 }
}
