/*
 * Extends the DevExpress GridControl with helpers that work on its main GridView: moving focus to
 * the first, last or a given row, reading the selected row as an index or a DataRow, setting the
 * column header height once the grid has loaded, and opening a print preview. Each helper casts
 * MainView to GridView, so the main view must be a GridView when they are called. The navigation
 * methods also store that view in gridView1. The selection readers give a result only when exactly
 * one row is selected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace Kontrolki
{
    /// <summary>
    /// Siatka danych (widok GridView); wspólna dla formatek list i słowników.
    /// </summary>
    [ToolboxBitmap(typeof(DataGrid))]
    public class DgDataGrid : GridControl
    {
        #region Procedury całkiem nowe

        /// <summary>
        /// Focuses the last row; when the view has no rows, RowCount - 1 is -1, so the handle set
        /// is -1.
        /// </summary>
        public void UstawNaKoniecListy()
        {
            gridView1 = ((GridView)this.MainView);

            gridView1.FocusedRowHandle = this.gridView1.RowCount - 1;
        }

        public void UstawNaPoczatekListy()
        {
            gridView1 = ((GridView)this.MainView);

            gridView1.FocusedRowHandle = 0;
        }

        /// <summary>
        /// p_iIndex is passed on as a row handle unchanged, with no range check.
        /// </summary>
        public void UstawNaWiersz(int p_iIndex)
        {
            gridView1 = ((GridView)this.MainView);

            gridView1.FocusedRowHandle = p_iIndex;
        }

        /// <summary>
        /// Procedura zwraca index zaznaczonego na liście rekordu
        /// </summary>
        /// <returns>index w liscie rekordów</returns>
        public int PodajWybranyNaLiscieNumerRekordu()
        {
            // One selected non-negative handle is returned as is. A single negative handle, such
            // as a group row, gives 0 if the view has any rows, otherwise -1. Zero or several
            // selected rows give -1.
            int[] zaznaczoneWiersze;

            zaznaczoneWiersze = ((GridView)this.MainView).GetSelectedRows();

            if (zaznaczoneWiersze.Length == 1)
            {
                if (zaznaczoneWiersze[0] >= 0)
                {
                    return zaznaczoneWiersze[0];
                }
                else
                {
                    if (((GridView)this.MainView).RowCount > 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Procedura zwraca zaznaczony na liście DataRow
        /// </summary>
        /// <returns>DataRow</returns>
        public DataRow PodajWybranyNaLiscieDataRow()
        {
            // For one selected non-negative handle, the row object is cast to DataRowView and
            // unwrapped, so the grid must be bound to a DataTable or DataView source. Any other
            // selection gives null.
            int[] zaznaczoneWiersze;


            zaznaczoneWiersze = ((GridView)this.MainView).GetSelectedRows();

            if (zaznaczoneWiersze.Length == 1)
            {
                if (zaznaczoneWiersze[0] >= 0)
                {
                    return ((DataRowView)((GridView)this.MainView).GetRow(zaznaczoneWiersze[0])).Row;
                }
                else
                {
                    if (zaznaczoneWiersze[0] < 0)
                    {
                        return null;
                    }
                    else
                    {
                        if (((GridView)this.MainView).RowCount > 0)
                        {
                            return ((DataRowView)((GridView)this.MainView).GetRow(0)).Row;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Zmienne xml

        /// <summary>
        /// Height of the column header panel, applied only in OnLoaded; changing it after the grid
        /// has loaded does not reach the view.
        /// </summary>
        public int WysokoscNaglowkaKolumny = 25;

        #endregion

        #region Constructors

        public DgDataGrid()
        {

        }
        #endregion

        #region Przeciazenia

        /// <summary>
        /// Runs after base.OnLoaded so the main view is ready; a main view of another type keeps
        /// its own height.
        /// </summary>
        protected override void OnLoaded()
        {
            base.OnLoaded();

            if (MainView is GridView)
                (MainView as GridView).ColumnPanelRowHeight = this.WysokoscNaglowkaKolumny;
        }

        #endregion

        #region Wlasnosci

        /// <summary>
        /// The cast throws InvalidCastException if the main view is not a GridView.
        /// </summary>
        public int Count
        {
            get
            {
                return ((GridView)this.MainView).RowCount;
            }
        }

        #endregion

        #region Wydruk

        /// <summary>
        /// Otwiera podgląd wydruku siatki z jednym wierszem nagłówka.
        /// </summary>
        public void Drukuj(bool CzyLandscape, string TrescNaglowka)
        {
            // Each call builds its own PrintingSystem, so every preview is separate.
            PrintableComponentLink myLink = new PrintableComponentLink();
            myLink.PrintingSystem = new PrintingSystem();

            // The header gets a single centred entry. The footer gets three sections: an empty
            // left one, fixed text in the middle, and the localized page N of M template on the
            // right.
            PageHeaderFooter phf = myLink.PageHeaderFooter as PageHeaderFooter;
            phf.Header.Content.Clear();
            phf.Header.Content.AddRange(new string[] { TrescNaglowka });
            phf.Header.LineAlignment = BrickAlignment.Center;

            string strNumerStrony = DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId.PageInfo_PageNofM);
            phf.Footer.Content.AddRange(new string[] { "", "ZALTAREN ", strNumerStrony });

            myLink.Landscape = CzyLandscape;
            myLink.Margins.Bottom = 50;
            myLink.Margins.Top = 50;
            myLink.Margins.Left = 35;
            myLink.Margins.Right = 1;
            myLink.VerticalContentSplitting = VerticalContentSplitting.Smart;
            // The link prints this grid, so the preview shows what the grid currently displays.
            myLink.Component = this;

            myLink.ShowPreview(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        #endregion

        #region Zmienne Projektant Win Forms

        /// <summary>
        /// Main view created by InitializeComponent; the navigation methods set it again from
        /// MainView.
        /// </summary>
        private GridView gridView1;

        #endregion

        #region Metody Projektant Win Forms

        /// <summary>
        /// Builds gridView1, makes it MainView and adds it to ViewCollection between BeginInit and
        /// EndInit, so its settings are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
