/*
 * A DevExpress validation rule that fails with a critical error when a field is empty. Hidden,
 * disabled and read-only controls always pass, and a null value fails. A string passes when it is
 * non-empty. Values in LookUpEdit and CbComboBox pass only when CzyJestZerem rejects them, and all
 * other controls fall back to the base rule.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki
{
    public class VRNiepusty : ValidationRule
    {
        public VRNiepusty()
            : base()
        {
            this.ErrorText = NapisyKontrolek.Napis("Pole nie może być puste");
            this.ErrorType = DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical;
        }

        /// <summary>
        /// Treats DBNull and a zero byte, Int16, Int32, Int64 or decimal as empty, and any other
        /// type as empty too, so a lookup holding e.g. a double 5.0 fails while an Int32 5 passes.
        /// </summary>
        private bool CzyJestZerem(object Wartosc)
        {
            if (Wartosc is System.DBNull)
            {
                return true;
            }
            else if (Wartosc is byte)
            {
                return Convert.ToByte(Wartosc) == 0;
            }
            else if (Wartosc is Int16)
            {
                return Convert.ToInt16(Wartosc) == 0;
            }
            else if (Wartosc is Int32)
            {
                return Convert.ToInt32(Wartosc) == 0;
            }
            else if (Wartosc is Int64)
            {
                return Convert.ToInt64(Wartosc) == 0;
            }
            else if (Wartosc is decimal)
            {
                return Convert.ToDecimal(Wartosc) == 0;
            }
            else
            {
                return true;
            }
        }

        public override bool Validate(System.Windows.Forms.Control control, object value)
        {
            // Visibility is checked first, so hidden controls pass before their read-only state is
            // even read.
            if (control.Visible == false)
            {
                return true;
            }

            bool bReadOnly = false;

            if (control is BaseEdit)
            {
                bReadOnly = (control as BaseEdit).Properties.ReadOnly;
            }

            if ((control.Enabled == false) || (bReadOnly == true))
            {
                return true;
            }
            else if (value == null)
            {
                return false;
            }
            else if (value is string)
            {
                return !string.IsNullOrEmpty((string)value);
            }
            else if (control is LookUpEdit)
            {
                return !CzyJestZerem(value);
            }
            else if (control is CbComboBox)
            {
                return !CzyJestZerem(value);
            }
            else
            {
                return base.Validate(control, value);
            }
        }
    }
}
