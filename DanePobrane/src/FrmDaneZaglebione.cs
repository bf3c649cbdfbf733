/*
 * Shows rows in a read-only modal dialog grid with caller-chosen columns. Pokaz binds the data
 * source, rebuilds the grid view's columns from the two parallel name arrays and then blocks in
 * ShowDialog until the user closes the form. The caller disposes the form after Pokaz returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DanePobrane;
using Narzedzia;
using Kontrolki;

namespace DanePobrane
{   
    /// <summary>
    /// Klasa wyświetlająca pojedyńcze wyciąganie z tabel przestawnych
    /// </summary>
    public class FrmDaneZaglebione : Kontrolki.FrmForm
    {
        private System.ComponentModel.IContainer components;
        private Kontrolki.DgDataGrid dgDane;
        private DevExpress.XtraGrid.Views.Grid.GridView Widok;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDaneZaglebione));
            this.dgDane = new Kontrolki.DgDataGrid();
            this.Widok = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).BeginInit();
            this.SuspendLayout();
            // 
            // dgDane
            // 
            this.dgDane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDane.Location = new System.Drawing.Point(0, 0);
            this.dgDane.MainView = this.Widok;
            this.dgDane.Name = "dgDane";
            this.dgDane.Size = new System.Drawing.Size(894, 519);
            this.dgDane.TabIndex = 0;
            this.dgDane.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Widok});
            // 
            // Widok
            // 
            this.Widok.GridControl = this.dgDane;
            this.Widok.Name = "Widok";
            this.Widok.OptionsBehavior.Editable = false;
            // 
            // FrmDaneZaglebione
            // 
            this.ClientSize = new System.Drawing.Size(894, 519);
            this.Controls.Add(this.dgDane);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmDaneZaglebione";
            this.ShowInTaskbar = false;
            this.Text = "Szczegóły";
            ((System.ComponentModel.ISupportInitialize)(this.dgDane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Widok)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Metoda przyjmuje dane typu (tabela,pogrupowanie) i wyświetla je
        /// </summary>
        /// <param name="ZrodloDanych"></param>
        public void Pokaz(Object ZrodloDanych, String[] ListaKolumn, String[] ListaNazwKolumn)
        {
            // Replaces the title set in Lokalizuj with a different localized caption for this
            // dialog.
            this.Text = Napisy.Napis("Dane szczegółowe");
            this.dgDane.DataSource = ZrodloDanych;
            
            // Clearing first means columns from an earlier call to Pokaz on the same form are not
            // kept alongside the new ones.
            Widok.Columns.Clear();

            // ListaKolumn decides how many columns there are, so ListaNazwKolumn must have at
            // least as many entries; each caption is read by the same index.
            DevExpress.XtraGrid.Columns.GridColumn[] tablicaHistoria = new DevExpress.XtraGrid.Columns.GridColumn[ListaKolumn.Length];
            for (int i = 0; i < ListaKolumn.Length; ++i)
            {
                tablicaHistoria[i]     = new DevExpress.XtraGrid.Columns.GridColumn();
                tablicaHistoria[i].AppearanceHeader.Options.UseTextOptions = true;
                tablicaHistoria[i].AppearanceHeader.TextOptions.HAlignment    = DevExpress.Utils.HorzAlignment.Center;
                tablicaHistoria[i].AppearanceHeader.TextOptions.Trimming      = DevExpress.Utils.Trimming.Word;
                tablicaHistoria[i].AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                tablicaHistoria[i].AppearanceHeader.TextOptions.WordWrap      = DevExpress.Utils.WordWrap.Wrap;                
                // Entry i of ListaNazwKolumn is the header for field i of ListaKolumn, e.g.
                // ("KOD","Kod towaru") at index 0 gives the first column.
                tablicaHistoria[i].Caption          = ListaNazwKolumn[i];
                tablicaHistoria[i].FieldName        = ListaKolumn[i];
                tablicaHistoria[i].Name             = ListaKolumn[i];
                tablicaHistoria[i].OptionsColumn.ReadOnly = true;
                tablicaHistoria[i].Visible          = true;
                // VisibleIndex follows array order, so the columns appear left to right as listed.
                tablicaHistoria[i].VisibleIndex     = i;
            }

            Widok.Columns.AddRange(tablicaHistoria);

            // Blocks until the dialog closes; the caller disposes the form afterwards.
            this.ShowDialog();
        }

        public FrmDaneZaglebione()
        {
            InitializeComponent();
        }

        protected override void Lokalizuj()
        {
            base.Lokalizuj();

            this.Text = Napisy.Napis("Szczegóły");
        }

       
    }
}
