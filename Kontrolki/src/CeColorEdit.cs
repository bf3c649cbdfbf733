/*
 * A DevExpress ColorEdit that binds its Color to a named property of any object, adds a Plus
 * button that clears the color, and marks a required field by bolding an attached label. Podlacz,
 * Obiekt and PodlaczNazwaPola each store their value and call mPodlacz, which binds only once both
 * an object and a non-empty field name are present, so they can be set in either order.
 * CzyAkceptujeWartoscNull and KontrolkaEtykiety both rerun one refresh that sets the label font
 * and the Plus button's visibility. Pressing Space opens the popup.
 */
using System.Collections.Generic;
using Kontrolki.Interfejsy;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace Kontrolki
{
    public class CeColorEdit : DevExpress.XtraEditors.ColorEdit, Kontrolki.Interfejsy.IWalidowalna
    {
        private string m_strPodlaczNazwaPola = "";
        private object m_oObiekt;
        private bool m_bCzyAkceptujeWartoscNull = true;
        private System.Windows.Forms.Control m_ctrlKontrolkaEtykiety;

        public void Podlacz(object Obiekt, string NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;
            this.mPodlacz();
        }


        public CeColorEdit()
            : base()
        {
            // The Plus button added here is the one mOnCzyAkceptujeWartoscNullChange shows or
            // hides and CeColorEdit_ButtonClick treats as "clear the color".
            this.Properties.Buttons.AddRange(new EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});

            this.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(CeColorEdit_ButtonClick);
            // Pressing Enter moves focus to the next control instead of staying in the editor.
            this.EnterMoveNextControl = true;
        }

        #region DANE

        #region Podlaczenie kontrolki do tabeli w baziedanych

        [DefaultValue(""), Category("Data")]
        public string PodlaczNazwaPola
        {
            get { return this.m_strPodlaczNazwaPola; } set { this.m_strPodlaczNazwaPola = value; mPodlacz(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Obiekt
        {
            get { return this.m_oObiekt; } set { this.m_oObiekt = value; mPodlacz(); }
        }

        private void mPodlacz()
        {
            // When the object is null or the field name is null or empty, any existing bindings
            // are left as they are.
            if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
            {
                // Clearing first means that setting the object or field name again replaces the
                // binding on Color rather than adding a second one.
                this.DataBindings.Clear();
                this.DataBindings.Add("Color", m_oObiekt, m_strPodlaczNazwaPola);
            }
        }

        #endregion

        #region Czy pole obowiązkowe 
        /// <summary>
        /// Pole informujące, czy pole kontrolki dopuszcza wartość null.
        /// </summary>
        public bool CzyAkceptujeWartoscNull
        {
            get { return this.m_bCzyAkceptujeWartoscNull; }
            set { this.m_bCzyAkceptujeWartoscNull = value; mOnCzyAkceptujeWartoscNullChange(); }
        }

        public System.Windows.Forms.Control KontrolkaEtykiety
        {
            get { return this.m_ctrlKontrolkaEtykiety; }
            set { this.m_ctrlKontrolkaEtykiety = value; this.mOnCzyAkceptujeWartoscNullChange(); }
        }

        /// <summary>
        /// Metoda odpowiada za zmianę wyglądu etykiety odpowiadającej kontrolce.
        /// </summary>
        private void mOnCzyAkceptujeWartoscNullChange()
        {
            // zmiana czcionki wybranej kontrolki etykieta w przypadku zadeklarowania pola jako obowiązkowego i podpięcia etykiety
            if (this.m_ctrlKontrolkaEtykiety != null)
            {
                // The new Font is built from the label's current font, so only the style changes;
                // Regular also drops any italic or underline the label had.
                if (m_bCzyAkceptujeWartoscNull)
                {
                    this.m_ctrlKontrolkaEtykiety.Font = new System.Drawing.Font(this.m_ctrlKontrolkaEtykiety.Font, System.Drawing.FontStyle.Regular);
                }
                else
                {
                    this.m_ctrlKontrolkaEtykiety.Font = new System.Drawing.Font(this.m_ctrlKontrolkaEtykiety.Font, System.Drawing.FontStyle.Bold);
                }
            }

            // A field that must not be null hides the Plus button, so the user cannot clear it
            // with the button; with the default of true the button stays visible.
            foreach (EditorButton eb in this.Properties.Buttons)
            {
                if (eb.Kind == ButtonPredefines.Plus)
                {
                    eb.Visible = this.m_bCzyAkceptujeWartoscNull;
                }
            }
        }

        #endregion

        /// <summary>
        /// Registers the rule on the given provider for this editor; validation itself runs when
        /// the provider validates.
        /// </summary>
        public void UstawWalidator(DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider p_valProvider, DevExpress.XtraEditors.DXErrorProvider.ValidationRule p_vrRegula)
        {
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }
        #endregion

        private void CeColorEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Button clicks do nothing while the editor is disabled or read-only, so the Plus
            // button cannot clear a locked value.
            if (!this.Enabled || this.Properties.ReadOnly)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
            {
                // Color.Empty is the cleared state; when a binding exists, this change is what the
                // bound property receives.
                Color = System.Drawing.Color.Empty;
            }
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Space opens the popup only when it is closed; the key is marked handled before the
            // base handler sees it.
            if (e.KeyCode == System.Windows.Forms.Keys.Space && !this.IsPopupOpen)
            {
                ShowPopup();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
