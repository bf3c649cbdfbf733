/*
 * Wraps a DevExpress LookUpEdit as a one-column pick list bound to a DataTable. Wartosc exposes
 * EditValue, and WartoscChanged re-raises every EditValueChanged. PowiazZKolumnaDataSeta must be
 * called to fill the list: it builds the single visible column and sets the display and value
 * members before the data source. An optional label control is kept in step with
 * CzyAkceptujeWartoscNull by switching its font between regular and bold. Entering the control
 * opens the drop-down when that is allowed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    /// <summary>
    /// Lista wyboru (LookUpEdit) z wartością Wartosc, powiązaniem z kolumną tabeli i etykietą,
    /// która jest pogrubiona, gdy pole jest obowiązkowe. Lista rozwija się sama przy wejściu
    /// w pole, chyba że AutoDisplayPopup jest wyłączone.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
    public class CbComboBox : LookUpEdit
    {
        protected bool m_bAutoDisplayPopup = true;
        private bool m_bCzyAkceptujeWartoscNull = true;
        private Control m_ctrlKontrolkaEtykiety;
        private int m_iSzerokoscPola;

        public event EventHandler WartoscChanged;

        public CbComboBox()
            : base()
        {
            // Pressing Enter in the editor moves focus to the next control instead of staying
            // here.
            this.EnterMoveNextControl = true;
            // Subscribed once in the constructor, so every EditValue change ends in
            // WartoscChanged, whether it comes from the user or from the Wartosc setter.
            this.EditValueChanged += new EventHandler(CbComboBox_EditValueChanged);
        }

        /// <summary>
        /// Wybrana wartość (ValueMember wybranego wiersza).
        /// </summary>
        [Bindable(true)]
        public object Wartosc
        {
            get { return this.EditValue; }
            set { this.EditValue = value; }
        }

        /// <summary>
        /// Only OnEnter reads this flag; when it is off, the user must open the list by hand.
        /// </summary>
        [DefaultValue(true)]
        public virtual Boolean AutoDisplayPopup
        {
            get { return m_bAutoDisplayPopup; }
            set { m_bAutoDisplayPopup = value; }
        }

        /// <summary>
        /// Tabela, z której pochodzi lista.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable Tabela
        {
            // Null when no data source is set or when the data source is not a DataTable.
            get { return this.Properties.DataSource as DataTable; }
        }

        /// <summary>
        /// Szerokość kolumny wyświetlanej na liście.
        /// </summary>
        public int SzerokoscPola
        {
            // Only stores the number; the column width itself is written by
            // PowiazZKolumnaDataSeta, which sets both.
            get { return m_iSzerokoscPola; }
            set { m_iSzerokoscPola = value; }
        }

        public bool CzyAkceptujeWartoscNull
        {
            get { return m_bCzyAkceptujeWartoscNull; }
            set
            {
                m_bCzyAkceptujeWartoscNull = value;
                // This setter and the KontrolkaEtykiety setter both reapply the label font, so the
                // two properties can be set in either order.
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        public Control KontrolkaEtykiety
        {
            get { return m_ctrlKontrolkaEtykiety; }
            set
            {
                m_ctrlKontrolkaEtykiety = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        /// <summary>
        /// Lista pokazuje kolumnę NazwaPolaWyswietlanego tabeli, a wartością jest
        /// NazwaPolaWartosci. Szerokosc i Naglowek opisują wyświetlaną kolumnę.
        /// </summary>
        public void PowiazZKolumnaDataSeta(DataTable Tabela, string NazwaPolaWyswietlanego, string NazwaPolaWartosci, int Szerokosc, string Naglowek)
        {
            m_iSzerokoscPola = Szerokosc;

            LookUpColumnInfo kolumna = new LookUpColumnInfo(NazwaPolaWyswietlanego, Naglowek);
            kolumna.Width = Szerokosc;

            // Clearing first keeps repeated calls from stacking columns, so the list always shows
            // exactly one column.
            this.Properties.Columns.Clear();
            this.Properties.Columns.Add(kolumna);
            this.Properties.DisplayMember = NazwaPolaWyswietlanego;
            this.Properties.ValueMember = NazwaPolaWartosci;
            this.Properties.ShowHeader = false;
            // The data source is assigned last, after the display and value members already name
            // its columns.
            this.Properties.DataSource = Tabela;
        }

        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if (m_ctrlKontrolkaEtykiety != null)
            {
                // A new Font is built from the label's current one, so family and size stay and
                // only the style changes; e.g. setting CzyAkceptujeWartoscNull to false makes the
                // label bold.
                if (m_bCzyAkceptujeWartoscNull) m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
                else m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
            }
        }

        private void CbComboBox_EditValueChanged(object sender, EventArgs e)
        {
            if (WartoscChanged != null)
            {
                // The original EventArgs are passed on unchanged, with this control as the sender.
                WartoscChanged(this, e);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // The popup opens only when the control is enabled and editable, so focus can pass
            // through a read-only list without opening it.
            if (m_bAutoDisplayPopup && this.Enabled && !this.Properties.ReadOnly)
            {
                this.ShowPopup();
            }
        }
    }
}
