/*
 * A DevExpress date editor that can bind its DateTime property to a member of any object, set a
 * linked label's font to bold or regular, register a validation rule, and accept spin steps only
 * from the Up and Down keys. Binding runs through mPodlacz, which every route to Obiekt or the
 * field name calls, so the object and the field name may be set in either order. A flag set in
 * OnKeyDown and cleared in OnKeyUp decides in OnSpin whether a spin goes through.
 */
using System;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class DtDateBox : DateEdit, Interfejsy.IWalidowalna
    {

        /// <summary>
        /// Label whose font style follows m_bCzyAkceptujeWartoscNull; while it is null, no label is
        /// styled.
        /// </summary>
        Control m_ctrlKontrolkaEtykiety;
        object m_oObiekt = null;
        private bool m_bCzyAkceptujeWartoscNull = true;
        private string m_strPodlaczNazwaPola = "";

        public DtDateBox()
        {
            Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.EnterMoveNextControl = true;
        }

        [Category("Data")]
        [DefaultValue("")]
        public string PodlaczNazwaPola
        {
            get { return m_strPodlaczNazwaPola; }
            set
            {
                m_strPodlaczNazwaPola = value;
                // Rebinds at once, but mPodlacz does nothing until Obiekt is also set.
                mPodlacz();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Obiekt
        {
            get { return m_oObiekt; }
            set
            {
                m_oObiekt = value;
                mPodlacz();
            }
        }

        public void Podlacz(object Obiekt, string NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;
            // Both parts are set before binding, so only one binding pass runs instead of one per
            // property setter.
            mPodlacz();
        }

        public bool CzyAkceptujeWartoscNull
        {
            get { return m_bCzyAkceptujeWartoscNull; }
            set
            {
                m_bCzyAkceptujeWartoscNull = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        public Control KontrolkaEtykiety
        {
            get { return m_ctrlKontrolkaEtykiety; }
            set
            {
                m_ctrlKontrolkaEtykiety = value;
                // Reapplies the style, so a label assigned after the flag still gets the matching
                // font.
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if (m_ctrlKontrolkaEtykiety != null)
            {
                // True gives a regular font and false a bold one; the new Font is built from the
                // label's current font, keeping its family and size.
                if (m_bCzyAkceptujeWartoscNull) m_ctrlKontrolkaEtykiety.Font = new System.Drawing.Font(m_ctrlKontrolkaEtykiety.Font, System.Drawing.FontStyle.Regular);
                else m_ctrlKontrolkaEtykiety.Font = new System.Drawing.Font(m_ctrlKontrolkaEtykiety.Font, System.Drawing.FontStyle.Bold);
            }
        }


        public void UstawWalidator(DXValidationProvider p_valProvider, ValidationRule p_vrRegula)
        {
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }

        private void mPodlacz()
        {
            if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
            {
                // Cleared first because WinForms rejects a second binding to the same property, so
                // rebinding to a new object or field would otherwise throw.
                DataBindings.Clear();
                DataBindings.Add("DateTime", m_oObiekt, m_strPodlaczNazwaPola);
            }
        }
        
        #region Ustawienia zagnieżdżenia kontrolki w środku oraz wykluczenie scrollowania z klawiatury

        private bool bUzycieKlawisza = false;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Down or Ctrl+Up does not set the flag.
            if (e.KeyData == Keys.Down || e.KeyData == Keys.Up)
            {
                bUzycieKlawisza = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Releasing any key ends the window in which spins are allowed.
            bUzycieKlawisza = false;
            base.OnKeyUp(e);
        }

        protected override void OnSpin(DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            if (bUzycieKlawisza)
            {
                base.OnSpin(e);
                return;
            }
            else
            {
                // A spin that arrives while Up or Down is not held down is marked handled and
                // never reaches the base editor, so the date stays unchanged.
                e.Handled = true;
            }
        }
        #endregion
	}   
}
