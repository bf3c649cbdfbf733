// Stand-in for DevExpress SpinEdit/TimeEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A button editor whose value steps with Up/Down and the mouse wheel; the text is taken on leaving.</summary>
    public class BaseSpinEdit : ButtonEdit
    {
        protected override bool WartoscPrzyKazdymZnaku { get { return false; } }
    }

    /// <summary>A number editor: Value (decimal) is EditValue, stepped by Increment within MinValue..MaxValue.</summary>
    [DefaultBindingProperty("Value")]
    public class SpinEdit : BaseSpinEdit
    {
        public SpinEdit() { EditValue = 0m; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

        public override string EditorTypeName { get { return "SpinEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public event EventHandler ValueChanged;

        [Bindable(true)]
        public decimal Value
        {
            get
            {
                if (EditValue == null || EditValue == DBNull.Value) return 0m;
                try { return Convert.ToDecimal(EditValue); }
                catch (Exception) { return 0m; }
            }
            set { EditValue = Properties.Ogranicz(value); }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Reads a number written with a comma or a dot.</summary>
        public static bool ParsujLiczbe(string p_strTekst, out decimal p_wynik)
        {
            string s = (p_strTekst ?? string.Empty).Replace(" ", string.Empty).Replace('\u00A0'.ToString(), string.Empty).Replace(',', '.');
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out p_wynik);
        }

        protected override object ParseEditText(string p_strTekst)
        {
            decimal d;
            if (string.IsNullOrWhiteSpace(p_strTekst)) return Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.True ? null : (object)Properties.Ogranicz(0m);
            if (!ParsujLiczbe(p_strTekst, out d)) return EditValue;
            if (!Properties.IsFloatValue) d = Math.Round(d);
            return Properties.Ogranicz(d);
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            base.OnSpin(e);
            if (e.Handled) return;
            Value = Value + (e.IsSpinUp ? Properties.Increment : -Properties.Increment);
            e.Handled = true;
        }
    }

    /// <summary>A time editor: EditValue is a DateTime; Up/Down step the hour or the minutes (by caret position).</summary>
    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit() { EditValue = DateTime.Today; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }

        public override string EditorTypeName { get { return "TimeEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

        public event EventHandler TimeChanged;

        [Bindable(true)]
        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (TimeChanged != null) TimeChanged(this, EventArgs.Empty);
        }

        public override string GetDisplayText() { return Properties.GetDisplayText(EditValue); }

        protected override object ParseEditText(string p_strTekst)
        {
            DateTime d;
            DateTime data = EditValue is DateTime ? ((DateTime)EditValue).Date : DateTime.Today;
            if (DateTime.TryParseExact(p_strTekst, Properties.FormatCzasu, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out d)
                || DateTime.TryParse(p_strTekst, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out d))
                return data + d.TimeOfDay;
            return EditValue;
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            base.OnSpin(e);
            if (e.Handled) return;
            int iKursor = SelectionStart;
            DateTime d = Time;
            // Caret positions 0 to 2 step the hour, and any later position steps the minutes, even
            // inside a seconds part. DevExpress steps whichever part the caret is in, seconds
            // included.
            EditValue = iKursor < 3 ? d.AddHours(e.IsSpinUp ? 1 : -1) : d.AddMinutes(e.IsSpinUp ? 1 : -1);
            SelectionStart = iKursor;
            e.Handled = true;
        }
    }
}
