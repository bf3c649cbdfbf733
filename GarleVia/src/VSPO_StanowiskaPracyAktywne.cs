/*
 * Returns a schema-bound view of SPO_ID, SPO_Skrot and SPO_Nazwa from
 * SPO_StanowiskaPracyOperatorow, limited to rows where SPO_CzyZablokowane = 0. A unique clustered
 * index on SPO_ID is attached to the view.
 */
using System;
using TortaDor;

namespace GarleVia
{
 public class VSPO_StanowiskaPracyAktywne
 {

  public static DBView CreateView()
   {
    DBView view;
    view = new DBView();
    view._Name = "VSPO_StanowiskaPracyAktywne";
    view._Text = Environment.NewLine;
    view._Text = view._Text + "CREATE VIEW [dbo].[VSPO_StanowiskaPracyAktywne]" + Environment.NewLine;
    // Schema binding with the dbo. two-part table name is what lets SQL Server accept the index
    // below. Because the view has no GROUP BY, it needs no COUNT_BIG column.
    view._Text = view._Text + " WITH SCHEMABINDING" + Environment.NewLine;
    view._Text = view._Text + "AS" + Environment.NewLine;
    view._Text = view._Text + "SELECT     SPO_ID, SPO_Skrot, SPO_Nazwa" + Environment.NewLine;
    view._Text = view._Text + "FROM         dbo.SPO_StanowiskaPracyOperatorow" + Environment.NewLine;
    view._Text = view._Text + "WHERE     (SPO_CzyZablokowane = 0)"+Environment.NewLine; 
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    view._Text = view._Text + Environment.NewLine;
    DBIndex index;
    index = new DBIndex();
    // SQL Server keeps this index in step with the source table. A row whose SPO_CzyZablokowane
    // changes away from 0 drops out of both the view and the index.
    index._name = "VSPO_IndexMain";
    index._is_unique = true;
    index._is_clustered = true;
    index.AddField("SPO_ID", false);
    view.AddIndex(index);
    return view;
   }

 }
}
