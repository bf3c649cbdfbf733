/*
 * A DevExpress spin editor that binds its Value to a named property of a supplied object, and
 * shows its label in bold when an empty value is not accepted. The binding is rebuilt whenever the
 * object or the field name changes, but only once both are set and the name is non-empty. The
 * label font is re-applied whenever the label or the null-acceptance flag changes. Validation
 * rules are attached through an external DXValidationProvider.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(NumericUpDown))]
    public class NumNumeric : DevExpress.XtraEditors.SpinEdit, Interfejsy.IWalidowalna
    {
        private object m_oObiekt;
        /// <summary>
        /// Stores both values before a single rebind. Setting the two properties one after another
        /// could first bind the new object with the old field name.
        /// </summary>
        public void Podlacz(object Obiekt, string NazwaPola)
        {
            m_oObiekt = Obiekt;
            m_strPodlaczNazwaPola = NazwaPola;
            mPodlacz();
        }

        private Control m_ctrlKontrolkaEtykiety;
        private string m_strPodlaczNazwaPola = "";

        public NumNumeric()
            : base()
        {
            EnterMoveNextControl = true;
        }

        /// <summary>
        /// Nazwa pola na którym ma się nastąpić podłączenie do obiektu
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Category("Data")]
        public String PodlaczNazwaPola
        {
            get
            {
                return m_strPodlaczNazwaPola;
            }
            set
            {
                m_strPodlaczNazwaPola = value;
                // Rebinds only if an object is already attached; otherwise the name is kept and
                // used when Obiekt is set.
                mPodlacz();
            }
        }

        /// <summary>
        /// Obiekt, do którego ma się nastąpić podłączenie
        /// </summary>
        [Browsable(false)]
        public object Obiekt
        {
            get
            {
                return m_oObiekt;
            }
            set
            {
                m_oObiekt = value;
                mPodlacz();
            }
        }

        /// <summary>
        /// Clearing first lets repeated calls replace the Value binding, but it also removes any
        /// other binding on the control. With a null object, or a null or empty name, it does
        /// nothing and earlier bindings stay in place.
        /// </summary>
        private void mPodlacz()
        {
            if (m_oObiekt != null && m_strPodlaczNazwaPola != null && m_strPodlaczNazwaPola != "")
            {
                DataBindings.Clear();
                DataBindings.Add("Value", m_oObiekt, m_strPodlaczNazwaPola);
            }
        }


        /// <summary>
        /// Defaults to true, so an attached label stays regular unless the flag is turned off.
        /// </summary>
        private bool m_bCzyAkceptujeWartoscNull = true;
        /// <summary>
        /// Czy pole akceptuje pustą (null) wartość
        /// </summary>
        public bool CzyAkceptujeWartoscNull
        {
            get
            {
                return m_bCzyAkceptujeWartoscNull;
            }
            set
            {
                m_bCzyAkceptujeWartoscNull = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }

        /// <summary>
        /// Kontrolka etykiety (LinkLabel, Label, itd.) z nią związana
        /// </summary>
        public System.Windows.Forms.Control KontrolkaEtykiety
        {
            get
            {
                return m_ctrlKontrolkaEtykiety;
            }
            set
            {
                m_ctrlKontrolkaEtykiety = value;
                mOnCzyAkceptujeWartoscNullChange();
            }
        }


        /// <summary>
        /// A bold label marks a required field. The new Font copies the label's current family and
        /// size and changes only the style. Without a label nothing happens, so the flag and the
        /// label may be set in either order.
        /// </summary>
        private void mOnCzyAkceptujeWartoscNullChange()
        {
            if (m_ctrlKontrolkaEtykiety != null)
            {
                if (m_bCzyAkceptujeWartoscNull)
                    m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Regular);
                else
                    m_ctrlKontrolkaEtykiety.Font = new Font(m_ctrlKontrolkaEtykiety.Font, FontStyle.Bold);
            }
        }


        /// <summary>
        /// Ustawienie providera dla całej kontrolki, który wyświetla informacje o błędach w polach
        /// </summary>
        public void UstawWalidator(DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider p_valProvider, DevExpress.XtraEditors.DXErrorProvider.ValidationRule p_vrRegula)
        {
            // Registers the rule for this control only; the provider decides when validation runs
            // and shows the errors.
            p_valProvider.SetValidationRule(this, p_vrRegula);
        }
    }
}
