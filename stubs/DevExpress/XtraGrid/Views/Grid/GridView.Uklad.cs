// Stand-in for DevExpress GridView (outside UI suite, not served here): scroll and border settings (stored), appearances by row kind, layout saved to XML.
using System;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    [Flags]
    public enum ScrollStyleFlags { None = 0, LiveVertScroll = 1, LiveHorzScroll = 2 }

    /// <summary>The appearances of a grid view's rows.</summary>
    public class GridViewAppearances
    {
        private readonly GridView m_widok;

        internal GridViewAppearances(GridView p_widok) { m_widok = p_widok; }

        public AppearanceObject Row { get { return m_widok.AppearanceRow; } }
        public AppearanceObject EvenRow { get { return m_widok.AppearanceEvenRow; } }
        public AppearanceObject FocusedRow { get { return m_widok.AppearanceFocusedRow; } }
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public partial class GridView
    {
        private GridViewAppearances m_wyglady;

        public new GridViewAppearances Appearance { get { return m_wyglady ?? (m_wyglady = new GridViewAppearances(this)); } }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollStyleFlags ScrollStyle { get; set; } = ScrollStyleFlags.LiveHorzScroll | ScrollStyleFlags.LiveVertScroll;
        public BorderStyles BorderStyle { get; set; }

        /// <summary>Replaces the view options object (a view kind with options of its own).</summary>
        internal void UstawOpcjeWidoku(GridOptionsView p_opcje) { OptionsView = p_opcje; }

        /// <summary>Saves the columns' layout (name, place, visibility, width) to an XML file.</summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            DataTable t = new DataTable("Kolumna");
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Indeks", typeof(int));
            t.Columns.Add("Szerokosc", typeof(int));
            foreach (GridColumn c in Columns) t.Rows.Add(c.Name, c.VisibleIndex, c.Width);
            DataSet ds = new DataSet("Uklad");
            ds.Tables.Add(t);
            ds.WriteXml(xmlFile);
        }

        /// <summary>Restores a layout saved by SaveLayoutToXml; columns not in the file keep theirs.</summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(xmlFile);
            if (!ds.Tables.Contains("Kolumna")) return;
            BeginUpdate();
            try
            {
                foreach (DataRow r in ds.Tables["Kolumna"].Rows)
                {
                    GridColumn c = Columns.ColumnByName(Convert.ToString(r["Nazwa"]));
                    if (c == null) continue;
                    c.VisibleIndex = Convert.ToInt32(r["Indeks"]);
                    c.Width = Convert.ToInt32(r["Szerokosc"]);
                }
            }
            finally { EndUpdate(); }
        }
    }
}
