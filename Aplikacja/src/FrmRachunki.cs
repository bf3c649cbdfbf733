/*
 * Shows a history of bills in two panes: the right grid has one row per bill and the left grid
 * shows the order lines of the focused bill, with linked lines shown as details. Start loads a
 * single table of lines and derives the bill table from it, so both grids share one schema.
 * Focusing a bill refilters the line source, totals the line values and writes a summary into
 * lOpis. The paging buttons move focus in either grid. The recall button calls ZmienStanZamowienia
 * with 10 for every state-9 line of the focused bill.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using Aplikacja.Properties;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Drawing;
using System.Diagnostics;
using Narzedzia;

namespace Aplikacja
{
    public partial class FrmRachunki : Form
    {
        public FrmRachunki()
        {
            InitializeComponent();
            try
            {
                // Layouts saved through the context menus are read back from the working
                // directory; any read error is swallowed so the form still opens with the designer
                // layout.
                if (File.Exists("layoutDSR.xml")) advDSR.RestoreLayoutFromXml("layoutDSR.xml");
                if (File.Exists("layoutDSL.xml")) advDSL.RestoreLayoutFromXml("layoutDSL.xml");
            }
            catch (Exception) { }
        }
        /// <summary>
        /// m_dsDSL holds every fetched line; m_dsDSR has the same schema but only one row per bill,
        /// built in Start.
        /// </summary>
        private DataSet m_dsDSL;
        private DataSet m_dsDSR;
        /// <summary>
        /// m_bsDSL is refiltered to the focused bill on each focus change, so the left grid never
        /// binds the whole line table.
        /// </summary>
        private BindingSource m_bsDSL = new BindingSource();     
        private BindingSource m_bsDSR = new BindingSource();     

        public void Start()
        {
            try
            {
                m_dsDSL = SqlKomendy.fnDSR_TinyKDSHistoria(new SqlPolaczenie(), 1, KDSParametry._KDSSSGNr, KDSParametry._KDSKolejnoscDSR, 8, 12);
                // Clone copies the table structure without rows, so bill rows can be added with
                // the ItemArray of a line.
                m_dsDSR = m_dsDSL.Clone();
                // Starting at 0 makes the first line open a new bill, provided no DSR_ID is 0.
                // Grouping only looks at neighbours, so the lines of one bill must come in one
                // consecutive run, or the bill gets one row per run.
                long DSR_ID = 0;
                byte DSL_DLSID = 0;
                foreach (DataRow dlr in m_dsDSL.Tables[0].Rows)
                {
                    long tmp_DSR_ID = Convert.ToInt64(dlr["DSR_ID"]);
                    byte tmp_DSL_DLSID = Convert.ToByte(dlr["DSL_DLSID"]);
                    if (DSR_ID != tmp_DSR_ID)
                    {
                        DSL_DLSID = tmp_DSL_DLSID;
                        m_dsDSR.Tables[0].Rows.Add(dlr.ItemArray);
                        DSR_ID = tmp_DSR_ID;
                    }
                    else
                    {
                        // A bill is marked 9 if any of its lines has state 9. For example, lines
                        // with states 3, 9, 5 give the bill row 9, taken from the second line and
                        // kept for the third.
                        if (DSL_DLSID != 9 && tmp_DSL_DLSID == 9)
                        {
                            DSL_DLSID = 9;
                            // The last added row is always the bill of the current run.
                            m_dsDSR.Tables[0].Rows[m_dsDSR.Tables[0].Rows.Count - 1]["DSL_DLSID"] = (byte)9;
                        }
                    }
                }
                m_bsDSL.DataSource = m_dsDSL.Tables[0];
                // This condition is false for every row, so the left grid stays empty until a bill
                // is focused.
                m_bsDSL.Filter = "1<0";
                dgDSL.DataSource = m_bsDSL;

                m_bsDSR.DataSource = m_dsDSR.Tables[0];
                dgDSR.DataSource = m_bsDSR;
                // The relation is removed first so a repeated Start does not add a second relation
                // with the same name. The name must match the RelationName of the detail level in
                // the designer. No constraints are created.
                if (m_dsDSL.Relations.Contains("DSLDSL")) m_dsDSL.Relations.Remove("DSLDSL");
                m_dsDSL.Relations.Add("DSLDSL",
                    m_dsDSL.Tables[0].Columns["DSL_ID"],
                    m_dsDSL.Tables[0].Columns["DSL_DSLIDPowiazana"], false);

                // Fills the left pane and the label for the bill focused after binding, without
                // waiting for the user to change focus.
                if (m_bsDSR.Count > 0) advDSR_FocusedRowChanged(this, null);
            }
            catch (Exception)
            {
                // Any load error leaves the grids unchanged and only reaches the debug output.
                Debug.Assert(false);
                Debug.Write("src-exc:jakis_blad_odczytu");
            }
        }

        private void tscxTabelaDSR_SaveLayout_Click(object sender, EventArgs e)
        {
            // Overwrites the file that the constructor restores on the next start.
            advDSR.SaveLayoutToXml("layoutDSR.xml");
        }

        private void tsTabelaDSL_SaveLayout_Click(object sender, EventArgs e)
        {
            advDSL.SaveLayoutToXml("layoutDSL.xml");
        }

        /// <summary>
        /// Called by the grid and directly from Start. It rebuilds the line filter, the bill total
        /// and the label text from the focused bill row.
        /// </summary>
        private void advDSR_FocusedRowChanged(object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                DataRow apDR = dgDSR.PodajWybranyNaLiscieDataRow();
                Int64 fpDSR_ID = 0;
                if (apDR != null) fpDSR_ID = Convert.ToInt64(apDR["DSR_ID"]);
                // The recall button is enabled only for bills that Start or the recall click left
                // with state 9.
                if (Convert.ToByte(apDR["DSL_DLSID"]) == 9)
                    btnWylaczPrzywolanie.Enabled = true;
                else
                    btnWylaczPrzywolanie.Enabled = false;

                DateTime lpTeraz = DateTime.Now;
                string lpTekst = string.Empty;
                Decimal lpWartoscRachunku = 0;
                lOpis.Text = lpTekst;
                if (m_bsDSL.DataSource != null)
                {
                    // Only top-level lines of the bill are listed; linked lines are reached
                    // through the DSLDSL relation and shown by expanding each row.
                    m_bsDSL.Filter = "DSL_DSLIDPowiazana is null " +
                        " and DSR_ID = " + fpDSR_ID.ToString();
                    m_bsDSL.Sort = "DSL_ID";
                    advDSL.CollapseAllDetails();
                    // The total adds DSL_Wartosc of top-level lines only, so linked lines do not
                    // count towards it.
                    for (int i = 0; i < m_bsDSL.Count; i++)
                    {
                        DataRowView drvDSL = (DataRowView)m_bsDSL[i];
                        lpWartoscRachunku = lpWartoscRachunku + Convert.ToDecimal(drvDSL["DSL_Wartosc"]);
                        advDSL.ExpandMasterRow(i);
                    }
                }
                // Example: NrDzienny 5, NrNaWynos 0 and NrRachunku 123 give a first line of "D#5
                // T#123". The opening date is added before the time only when it is more than 8
                // hours from now.
                lpTekst = lpTekst +
(apDR["DSR_NrDzienny"].ToString() == "0" ? string.Empty : ("D#" + apDR["DSR_NrDzienny"].ToString())) +
(apDR["DSR_NrNaWynos"].ToString() != "0" ? (Napisy.Napis(" W#") + apDR["DSR_NrNaWynos"].ToString()) : string.Empty) +
                    " T#" + apDR["DSR_NrRachunku"].ToString() + "\r\n" +
                    apDR["DSR_Opis"].ToString() +
                    (Convert.ToBoolean(apDR["TOR_CzyZDostawa"]) ? " " + Napisy.Napis("Z DOWOZEM") : string.Empty) +
                    (!Convert.ToBoolean(apDR["TOR_CzyZDostawa"]) && Convert.ToInt32(apDR["DSR_NrNaWynos"]) > 0 ? " " + Napisy.Napis("NA WYNOS") : string.Empty) +
                    "\r\n" +
                    Napisy.Napis("Otwarty") + ": " +
                        (Math.Abs((lpTeraz - Convert.ToDateTime(apDR["DSR_DataOtwarcia"])).TotalHours) > 8 ?
                          Convert.ToDateTime(apDR["DSR_DataOtwarcia"]).ToString("yyyy.MM.dd") : string.Empty) + " " +
                        Convert.ToDateTime(apDR["DSR_DataOtwarcia"]).ToString("HH:mm") + "\r\n" +
                    Napisy.Napis("Total") + ": " + lpWartoscRachunku.ToString("n2") + "\r\n" +
                    Napisy.Napis("Operator") + ": " + apDR["OPR_NazwiskoIImie"].ToString();
                lOpis.Text = lpTekst;
                
            }
            catch (Exception ax)
            {
                Debug.Assert(false);
                Debug.Write("src-exc:" + ax.Message);
                // Shows the error text in place of the summary.
                lOpis.Text = ax.Message;
            }
                  
            return;
        }

        /// <summary>
        /// Pierwszy na liście.
        /// </summary>
        private void btnHomeDSL_Click(object sender, EventArgs e)
        {
            dgDSL.EmbeddedNavigator.NavigatableControl.
               DoAction(DevExpress.XtraEditors.NavigatorButtonType.First);
        }
        /// <summary>
        /// Poprzedni wiersz na liście.
        /// </summary>
        private void btnPoprzedniDSL_Click(object sender, EventArgs e)
        {
            // Prev is retried up to 10 times until the focused row handle changes. On the first
            // row every try leaves focus where it was.
            int iWierszPrzed = advDSL.FocusedRowHandle;
            for (int i = 0; i < 10; i++)
            {
                dgDSL.EmbeddedNavigator.NavigatableControl.
                    DoAction(DevExpress.XtraEditors.NavigatorButtonType.Prev);
                if (advDSL.FocusedRowHandle != iWierszPrzed) break;
            }
            // Focus goes back to the grid because the buttons themselves do not take focus.
            advDSL.Focus();
        }
        /// <summary>
        /// Następny wiersz na liście.
        /// </summary>
        private void btnNastepnyDSL_Click(object sender, EventArgs e)
        {
            int iWierszPrzed = advDSL.FocusedRowHandle;
            for (int i = 0; i < 10; i++)
            {
                dgDSL.EmbeddedNavigator.NavigatableControl.
                    DoAction(DevExpress.XtraEditors.NavigatorButtonType.Next);
                if (advDSL.FocusedRowHandle != iWierszPrzed) break;
            }
            advDSL.Focus();
        }
        /// <summary>
        /// Ostatni na liście.
        /// </summary>
        private void btnEndDSL_Click(object sender, EventArgs e)
        {
            dgDSL.EmbeddedNavigator.NavigatableControl.
                DoAction(DevExpress.XtraEditors.NavigatorButtonType.Last);
        }
        /// <summary>
        /// Pierwszy na liście.
        /// </summary>
        private void btnHomeDSR_Click(object sender, EventArgs e)
        {
            dgDSR.EmbeddedNavigator.NavigatableControl.
            DoAction(DevExpress.XtraEditors.NavigatorButtonType.First);
        }
        /// <summary>
        /// Poprzedni wiersz na liście.
        /// </summary>
        private void btnPoprzedniDSR_Click(object sender, EventArgs e)
        {
            // The same bounded retry as for the line grid, applied to the bill grid.
            int iWierszPrzed = advDSR.FocusedRowHandle;
            for (int i = 0; i < 10; i++)
            {
                dgDSR.EmbeddedNavigator.NavigatableControl.
                    DoAction(DevExpress.XtraEditors.NavigatorButtonType.Prev);
                if (advDSR.FocusedRowHandle != iWierszPrzed) break;
            }
            advDSR.Focus();
        }
        /// <summary>
        /// Następny wiersz na liście.
        /// </summary>
        private void btnNastepnyDSR_Click(object sender, EventArgs e)
        {
            int iWierszPrzed = advDSR.FocusedRowHandle;
            for (int i = 0; i < 10; i++)
            {
                dgDSR.EmbeddedNavigator.NavigatableControl.
                    DoAction(DevExpress.XtraEditors.NavigatorButtonType.Next);
                if (advDSR.FocusedRowHandle != iWierszPrzed) break;
            }
            advDSR.Focus();
        }
        /// <summary>
        /// Ostatni na liście.
        /// </summary>
        private void btnEndDSR_Click(object sender, EventArgs e)
        {
            dgDSR.EmbeddedNavigator.NavigatableControl.
                DoAction(DevExpress.XtraEditors.NavigatorButtonType.Last);
        }

        private void btnWylaczPrzywolanie_Click(object sender, EventArgs e)
        {
            DataRow apDR = dgDSR.PodajWybranyNaLiscieDataRow();
            Int64 fpDSR_ID = 0;
            if (apDR != null) fpDSR_ID = Convert.ToInt64(apDR["DSR_ID"]);
            String filString = "DSL_DLSID = 9" + " and DSR_ID = " + fpDSR_ID.ToString();
            // Searches the whole line table, not the filtered view, so the search does not depend
            // on the current filter of the left grid.
            foreach (DataRow dlr in m_dsDSL.Tables[0].Select(filString))
            {
                 SqlKomendy.ZmienStanZamowienia(new SqlPolaczenie(),
                    Convert.ToInt64(dlr["DSL_ID"]), 10, 1);
            }
            // Only the bill row changes locally; the line rows in m_dsDSL keep state 9 until Start
            // loads them again.
            apDR["DSL_DLSID"] = (byte)10;
            btnWylaczPrzywolanie.Enabled = false;
        }
  
    }
}
