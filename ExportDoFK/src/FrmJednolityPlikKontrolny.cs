/*
 * Declares the form's controls and its Dispose override, which releases the components container
 * before the base form cleans up; warning 1591 about missing XML comments is turned off for these
 * members and turned back on at the end.
 */
#pragma warning disable 1591

namespace ExportDoFK {
    public partial class FrmJednolityPlikKontrolny : Kontrolki.FrmForm {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Kontrolki.TlpTableLayoutPanel tlpTableLayoutPanel1;
        private DanePobrane.WyborDat ZakresDat;
        private Kontrolki.PanPanel panPanel1;
        private DevExpress.XtraEditors.LabelControl lblPobieranieDanych;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progresPobieraniaDanych;
        /// <summary>
        /// btnPobierzDane, btnWyjdz and btnPokazPliki are protected, so derived forms can reach
        /// them; the other controls are private.
        /// </summary>
        protected Kontrolki.BtnButton btnPobierzDane;
        protected Kontrolki.BtnButton btnWyjdz;
        private DanePobrane.ListaWyboruLokali listaWyboruLokali1;
        private Kontrolki.TlpTableLayoutPanel tlpTableLayoutPanel2;
        private Kontrolki.LLabel lRodzajPliku;
        private Kontrolki.LLabel lLokalizacja;
        private Kontrolki.LLabel lKodUrzedu;
        private Kontrolki.TbTextBox tbLokalizacja;
        private Kontrolki.BtnButton btnSzukaj;
        private Kontrolki.TbTextBox tbKodUrzedu;
        private Kontrolki.CbComboBox cbRodzajPliku;
        private Kontrolki.LLabel lCelZlozenia;
        private Kontrolki.CbComboBox cbCelZlozenia;
        private Kontrolki.LLabel lNrKorekty;
        private Kontrolki.NumNumeric numNrKorekty;
        private Kontrolki.LLabel lCzyFakturyFizyczni;
        private Kontrolki.ChCheckBox chCzyFakturyFizyczni;
        private Kontrolki.LLabel lCzyWgDatSprzedazy;
        private Kontrolki.ChCheckBox chCzyWgDatSprzedazy;
        protected Kontrolki.BtnButton btnPokazPliki;
        private Kontrolki.LLabel lCzyFakturyUproszczone;
        private Kontrolki.ChCheckBox chCzyFakturyUproszczone;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            // The container is released only on explicit disposal (disposing true), not on a
            // finalizer pass; the null check covers a form whose container was never created.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base call runs in every case, after the container is released, so the form's own
            // resources are always freed.
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
