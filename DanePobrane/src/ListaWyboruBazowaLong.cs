/*
 * A WinForms user control that shows a grid with a name column and a check-box column over the
 * Lista table of dsProstaLista, and lets the user tick rows. It reports the choice as a list of
 * IDs, as a quoted, separator-joined ID string, or as a ';'-joined string of names. Callers fill
 * dsProstaLista.Lista, can narrow it with UstawFiltrowanie, and can preset ticks with
 * ZaznaczWybrane or ZaznaczWszystkie. Grid edits and the select-all toggle write CzyWybrany
 * straight into the DataRows and raise ZmianaWartosci; the programmatic setters raise nothing.
 * Most read properties treat "nothing ticked" as "everything chosen"; TylkoWybraneID does not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Narzedzia;


namespace DanePobrane
{
    public class ListaWyboruBazowaLong : UserControl
    {
        /// <summary>
        /// Toggle state for btnZaznacz_Click. False means the next toggle ticks every row in the
        /// view, and true means it clears them. It also picks header image 1 or 0. Ticking rows
        /// from code does not update it.
        /// </summary>
        bool Zaznaczenie = false;


        /// <summary>
        /// Nagłówek - tytuł na gridzie z wszystkimi kolumnami według tytułu
        /// </summary>
        public string Naglowek
        {
            get
            {
                return colOpisPola.Caption;
            }
            set
            {
                // Only the name column's caption changes; the check-box column keeps the blank
                // caption set in the constructor.
                colOpisPola.Caption = value;
            }
        }

        /// <summary>
        /// Raised by btnZaznacz_Click, by each grid cell edit and by ZmianaWartosciObsluga, always
        /// with this control as sender and EventArgs.Empty. UstawFiltrowanie, ZaznaczWybrane and
        /// ZaznaczWszystkie do not raise it.
        /// </summary>
        public event EventHandler ZmianaWartosci;




        /// <summary>
        /// Keeps only the rows whose ID appears in ListaWybranych, in their existing table order,
        /// with their tick state kept. An empty argument empties the table, and IDs that match no
        /// row are ignored.
        /// </summary>
        public void UstawFiltrowanie(params int[] ListaWybranych)
        {
            Zestawienia.DataSety.DSProstaListaLong.ListaDataTable DaneNaOdfiltr = new Zestawienia.DataSety.DSProstaListaLong.ListaDataTable();

            foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow W in dsProstaLista.Lista)
            {
                // The break adds each row at most once, even when ListaWybranych repeats an ID.
                for (int i = 0; i < ListaWybranych.Length; i++)
                {
                    if (W.ID == ListaWybranych[i])
                    {
                        DaneNaOdfiltr.AddListaRow(W.ID, W.OpisPola, W.CzyWybrany);
                        break;
                    }
                }
            }
            // The kept rows are collected in a separate table first because rows cannot be removed
            // from dsProstaLista.Lista while the foreach is enumerating it.
            dsProstaLista.Lista.Clear();
            dsProstaLista.Lista.Merge(DaneNaOdfiltr);
        }

        /// <summary>
        /// Quotes are stripped first, so a WybraneID string can be passed back in. Pieces that do
        /// not parse are skipped, including the empty piece after the trailing separator. Rows not
        /// listed are cleared.
        /// </summary>
        public void ZaznaczWybrane(string ListaWybranychID)
        {
            // ListaWybranychID - zaznaczone ID przedzielone znakiem DaneStale.Separator
            List<long> ListaWybranych = new List<long>();
            // A null argument throws at Replace. long.TryParse below also accepts pieces with
            // surrounding spaces, such as " 7".
            string[] Wybrane = ListaWybranychID.Replace("'", "").Split(Narzedzia.DaneStale.Separator);

            long IDWybrane = 0;
            foreach (string ID in Wybrane)
            {
                if (long.TryParse(ID, out IDWybrane))
                {
                    ListaWybranych.Add(IDWybrane);
                }
            }
            // Zaznacz Wszystkie ktorzy sa w tej lisicie
            foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow W in dsProstaLista.Lista)
            {
                // Both branches assign, so afterwards the ticked rows are exactly the listed IDs.
                // For example, "'3;7;'" ticks rows 3 and 7 and clears the rest.
                if (ListaWybranych.Contains(W.ID))
                {
                    W.CzyWybrany = true;
                }
                else
                W.CzyWybrany =false;
            }
        }

        /// <summary>
        /// Only sets ticks. Rows not in the list keep their current state, so calling this with an
        /// empty list changes nothing.
        /// </summary>
        public void ZaznaczWybrane(List<long> ListaWybranych)
        {
           // Zaznacz Wszystkie ktorzy sa w tej lisicie
            foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow W in dsProstaLista.Lista)
            {
                if (ListaWybranych.Contains(W.ID))
                {
                    W.CzyWybrany = true;
                }
            }
        }

        /// <summary>
        /// Changes only the data. Zaznaczenie and the header image stay as they were, so the next
        /// header toggle may tick again instead of clearing.
        /// </summary>
        public void ZaznaczWszystkie()
        {
            foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow W in dsProstaLista.Lista)
            {
                W.CzyWybrany = true;
            }
        }




        public bool CzyCosWybrali
        {
            get
            {
                // Counts the rows whose CzyWybrany is true. Count over no matching rows gives 0,
                // so an empty table reads as false.
                if (Convert.ToInt32(dsProstaLista.Lista.Compute("Count(ID)", "CzyWybrany=true")) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public List<long> WybraneIDLista
        {
            get
            {
                List<long> Lista = new List<long>();
                //
                // czy coś wybrali
                bool CzyCosWybrali = this.CzyCosWybrali;
                //
                foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow Wiersz in dsProstaLista.Lista)
                {
                    // When nothing is ticked, every row's ID is returned. An empty table gives an
                    // empty list.
                    if (Wiersz.CzyWybrany || !CzyCosWybrali)
                    {
                        Lista.Add(Wiersz.ID);
                    }
                }
                return Lista;
            }
        }
        public string WybraneID
        {
            get
            {
                // The result is wrapped in single quotes, and each ID is followed by
                // DaneStale.Separator. With rows 3 and 7 ticked, the result is a quote, 3, the
                // separator, 7, the separator and a closing quote. With nothing ticked, all IDs
                // are listed the same way.
                string Wybrane = "'";
                //
                // czy coś wybrali
                bool CzyCosWybrali = false;
                if (Convert.ToInt32(dsProstaLista.Lista.Compute("Count(ID)", "CzyWybrany=true")) > 0)
                {
                    CzyCosWybrali = true;
                }
                else
                {
                    CzyCosWybrali = false;
                }
                foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow Wiersz in dsProstaLista.Lista)
                {
                    if (Wiersz.CzyWybrany || !CzyCosWybrali)
                    {
                        Wybrane = Wybrane + Wiersz.ID.ToString().Trim() + DaneStale.Separator;
                    }
                }
                Wybrane = Wybrane + "'";
                return Wybrane;
            }
        }

        /// <summary>
        /// There is no "nothing ticked means all" fallback here. With no ticks, the result is just
        /// two quotes.
        /// </summary>
        public string TylkoWybraneID
        {
            get
            {
                string Wybrane = "'";
                foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow Wiersz in dsProstaLista.Lista)
                {
                    if (Wiersz.CzyWybrany)
                    {
                        Wybrane = Wybrane + Wiersz.ID.ToString().Trim() + DaneStale.Separator;
                    }
                }
                Wybrane = Wybrane + "'";
                return Wybrane;
            }
        }

        public string WybraneNazwy
        {
            get
            {
                string Wybrane = string.Empty;
                //
                // czy coś wybrali
                bool CzyCosWybrali=false;
                // With no ticks, the method returns the translated "Wybrano wszystkie" text
                // instead of listing every name. From here on CzyCosWybrali is true, so the loop
                // takes only ticked rows.
                if (Narzedzia.WalkaZNullami.Int2Int( dsProstaLista.Lista.Compute("Count(ID)", "CzyWybrany=true"))>0)
                   {
                       CzyCosWybrali=true;
                   }
                else
                   {
                      return Napisy.Napis("Wybrano wszystkie"); 
                   }
                
                foreach (Zestawienia.DataSety.DSProstaListaLong.ListaRow Wiersz in dsProstaLista.Lista)
                {
                    if (Wiersz.CzyWybrany || !CzyCosWybrali)
                    {
                        // Each name is trimmed and followed by ';'. Names "A" and "B" give "A;B;".
                        Wybrane = Wybrane + Wiersz.OpisPola.ToString().Trim() +";";
                    }
                }
                return Wybrane;
            }
        }

        public ListaWyboruBazowaLong()
        {
            InitializeComponent();
            // Captions are set again after InitializeComponent so the name column header goes
            // through Napisy.Napis. Image index 0 matches the cleared state of Zaznaczenie.
            colCzyWybrany.Caption = " ";
            colOpisPola.Caption=Napisy.Napis("Nazwa");
            // przydzielam obrazki
            colCzyWybrany.ImageIndex = 0;
            colCzyWybrany.ImageAlignment = System.Drawing.StringAlignment.Center;
        }



        // chwilowa zmiana wartosci - inna niz na poziomie wiersza
        public void ZmianaWartosciObsluga(object sender, EventArgs e)
        {
            // Lets other controls' events be re-raised as this control's ZmianaWartosci, with the
            // original sender and arguments replaced.
            if (ZmianaWartosci != null)
            {
                ZmianaWartosci(this, EventArgs.Empty);
            }
        }

        #region zdarzenia "Widok"

        private void btnZaznacz_Click(object sender, EventArgs e)
        {
            if (!Zaznaczenie)
            {
                // Walks row handles 0 to RowCount-1 of the view and writes the flag on each
                // underlying DataRow.
                for (int i = 0; i < gvWidok.RowCount; i++)
                {
                    ((DataRowView)gvWidok.GetRow(i)).Row["CzyWybrany"] = true;
                }
                Zaznaczenie = true;
                colCzyWybrany.ImageIndex = 1;
            }
            else
            {
                for (int i = 0; i < gvWidok.RowCount; i++)
                {
                    ((DataRowView)gvWidok.GetRow(i)).Row["CzyWybrany"] = false;
                }
                Zaznaczenie = false;
                colCzyWybrany.ImageIndex = 0;
            }
            if (ZmianaWartosci != null)
            {
                ZmianaWartosci(this, EventArgs.Empty);
            }
        }

        private void Widok_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Negative or too-large handles, such as the auto-filter row's, are skipped. The event
            // below is still raised. CellValueChanging fires while the check box is edited, so the
            // DataRow is updated before the editor posts its value.
            if ((e.RowHandle >= gvWidok.RowCount) || (e.RowHandle < 0)) { }
            else
            {
                ((DataRowView)gvWidok.GetRow(e.RowHandle)).Row["CzyWybrany"] = Convert.ToBoolean(e.Value);
            }
            if (ZmianaWartosci != null)
            {
                ZmianaWartosci(this, EventArgs.Empty);
            }
        }

        private void Widok_EndSorting(object sender, EventArgs e)
        {
        }

        // sortowanie po kolumnie zaznaczenia przełącza zaznaczenie wszystkich wierszy
        private void Widok_StartSorting(object sender, EventArgs e)
        {
            // A sort started on any other column leaves this column at None and ends here.
            // Resetting the order below also lands here.
            if (colCzyWybrany.SortOrder == DevExpress.Data.ColumnSortOrder.None)
            {
                return;
            }
            // The click on the check-box header is turned back into no sort. Any error from
            // resetting is swallowed so the toggle still runs.
            try
            {
                colCzyWybrany.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            catch
            {
            }
            btnZaznacz_Click(sender, e);
        }

        #endregion

        #region Kod projektanta

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource listaWartosciBindingSource;
        /// <summary>
        /// Public so callers can fill its Lista table directly. The grid sees the table through
        /// listaWartosciBindingSource with DataMember "Lista".
        /// </summary>
        public Zestawienia.DataSety.DSProstaListaLong dsProstaLista;
        private Kontrolki.DataGridLike dgLista;
        private Kontrolki.GridViewLike gvWidok;
        private Kontrolki.TlpTableLayoutPanel tlpPodstawowyPanel;
        private DevExpress.XtraGrid.Columns.GridColumn colCzyWybrany;
        private DevExpress.XtraGrid.Columns.GridColumn colOpisPola;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name column is read-only and the check-box column stays editable. The auto-filter
        /// row is shown, and column, footer and group menus are off. The grid spans both columns
        /// and all three rows of tlpPodstawowyPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listaWartosciBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsProstaLista = new Zestawienia.DataSety.DSProstaListaLong();
            this.dgLista = new Kontrolki.DataGridLike();
            this.gvWidok = new Kontrolki.GridViewLike();
            this.colCzyWybrany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOpisPola = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tlpPodstawowyPanel = new Kontrolki.TlpTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProstaLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWidok)).BeginInit();
            this.tlpPodstawowyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listaWartosciBindingSource
            // 
            this.listaWartosciBindingSource.DataMember = "Lista";
            this.listaWartosciBindingSource.DataSource = this.dsProstaLista;
            // 
            // dsProstaLista
            // 
            this.dsProstaLista.DataSetName = "DSProstaLista";
            this.dsProstaLista.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgLista
            // 
            this.dgLista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpPodstawowyPanel.SetColumnSpan(this.dgLista, 2);
            this.dgLista.DataSource = this.listaWartosciBindingSource;
            this.dgLista.Location = new System.Drawing.Point(3, 3);
            this.dgLista.MainView = this.gvWidok;
            this.dgLista.Name = "dgLista";
            this.tlpPodstawowyPanel.SetRowSpan(this.dgLista, 3);
            this.dgLista.Size = new System.Drawing.Size(319, 450);
            this.dgLista.TabIndex = 0;
            this.dgLista.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvWidok});
            // 
            // gvWidok
            // 
            this.gvWidok.ColumnPanelRowHeight = 25;
            this.gvWidok.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCzyWybrany,
            this.colOpisPola});
            this.gvWidok.GridControl = this.dgLista;
            this.gvWidok.Name = "Widok";
            this.gvWidok.OptionsLayout.Columns.AddNewColumns = false;
            this.gvWidok.OptionsLayout.Columns.RemoveOldColumns = false;
            this.gvWidok.OptionsMenu.EnableColumnMenu = false;
            this.gvWidok.OptionsMenu.EnableFooterMenu = false;
            this.gvWidok.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvWidok.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvWidok.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvWidok.OptionsView.ShowAutoFilterRow = true;
            this.gvWidok.OptionsView.ShowGroupPanel = false;
            this.gvWidok.OptionsView.ShowIndicator = false;
            this.gvWidok.StartSorting += new System.EventHandler(this.Widok_StartSorting);
            this.gvWidok.EndSorting += new System.EventHandler(this.Widok_EndSorting);
            this.gvWidok.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.Widok_CellValueChanging);
            // 
            // colCzyWybrany
            // 
            this.colCzyWybrany.Caption = " ";
            this.colCzyWybrany.FieldName = "CzyWybrany";
            this.colCzyWybrany.FieldNameSortGroup = "OpisPola";
            this.colCzyWybrany.Name = "colCzyWybrany";
            this.colCzyWybrany.Visible = true;
            this.colCzyWybrany.VisibleIndex = 1;
            this.colCzyWybrany.Width = 64;
            // 
            // colOpisPola
            // 
            this.colOpisPola.AppearanceHeader.Options.UseTextOptions = true;
            this.colOpisPola.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOpisPola.Caption = "Nazwa";
            this.colOpisPola.FieldName = "OpisPola";
            this.colOpisPola.Name = "colOpisPola";
            this.colOpisPola.OptionsColumn.AllowEdit = false;
            this.colOpisPola.OptionsColumn.ReadOnly = true;
            this.colOpisPola.Visible = true;
            this.colOpisPola.VisibleIndex = 0;
            this.colOpisPola.Width = 251;
            // 
            // tlpPodstawowyPanel
            // 
            this.tlpPodstawowyPanel.ColumnCount = 2;
            this.tlpPodstawowyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPodstawowyPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpPodstawowyPanel.Controls.Add(this.dgLista, 0, 0);
            this.tlpPodstawowyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPodstawowyPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpPodstawowyPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPodstawowyPanel.Name = "tlpPodstawowyPanel";
            this.tlpPodstawowyPanel.RowCount = 3;
            this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPodstawowyPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpPodstawowyPanel.Size = new System.Drawing.Size(325, 456);
            this.tlpPodstawowyPanel.TabIndex = 0;
            // 
            // ListaWyboruBazowaLong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpPodstawowyPanel);
            this.Name = "ListaWyboruBazowaLong";
            this.Size = new System.Drawing.Size(325, 456);
            ((System.ComponentModel.ISupportInitialize)(this.listaWartosciBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsProstaLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLista)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvWidok)).EndInit();
            this.tlpPodstawowyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
