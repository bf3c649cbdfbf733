/*
 * Returns a view whose SQL collapses CEL_CennikiLinijki to one row per CEL_CENID, CEL_ARTID and
 * CEL_Zawartosc, keeping the highest CEL_Cena. For example, prices 10.00 and 12.50 for the same
 * three values yield 12.50.
 */
using System;
using TortaDor;

namespace GarleVia
{
 public class VCEL_WidokCennikiLinijki
 {
  public static DBView CreateView()
   {
    DBView view;
    view = new DBView();
    view._Name = "VCEL_WidokCennikiLinijki";
    view._Text = "CREATE VIEW dbo.VCEL_WidokCennikiLinijki" + Environment.NewLine;
    view._Text = view._Text + "AS" + Environment.NewLine;
    view._Text = view._Text + "SELECT     CEL_CENID, CEL_ARTID, CEL_Zawartosc, MAX(CEL_Cena) AS CEL_Cena" + Environment.NewLine;
    view._Text = view._Text + "FROM         dbo.CEL_CennikiLinijki" + Environment.NewLine;
    view._Text = view._Text + "GROUP BY CEL_CENID, CEL_ARTID, CEL_Zawartosc" + Environment.NewLine;
    return view;
   }

 }
}
