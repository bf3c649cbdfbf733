// Stand-in for DevExpress DateEdit (outside UI suite, not served here): only the members Back end calls.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A date editor: EditValue is a DateTime (or null), the drop-down is a month calendar, Up/Down step a day.</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }

        public override string EditorTypeName { get { return "DateEdit"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public event EventHandler DateTimeChanged;

        /// <summary>The date shown; NullDate when there is none.</summary>
        [Bindable(true)]
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : Properties.NullDate is DateTime ? (DateTime)Properties.NullDate : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (DateTimeChanged != null) DateTimeChanged(this, EventArgs.Empty);
        }

        protected override bool WartoscPrzyKazdymZnaku { get { return false; } }

        protected override object ParseEditText(string p_strTekst)
        {
            if (string.IsNullOrWhiteSpace(p_strTekst))
                return Properties.AllowNullInput == DefaultBoolean.False ? EditValue : null;
            DateTime d;
            string strFormat = !string.IsNullOrEmpty(Properties.Mask.EditMask) ? Properties.Mask.EditMask : Properties.EditFormat.FormatString;
            if (strFormat != null && strFormat.Length > 1 && DateTime.TryParseExact(p_strTekst, strFormat, null, System.Globalization.DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(p_strTekst, out d)) return d;
            return EditValue;
        }

        public override string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask) && EditValue is DateTime && Properties.DisplayFormat.FormatString == "d")
                return ((DateTime)EditValue).ToString(Properties.Mask.EditMask);
            return base.GetDisplayText();
        }

        /// <summary>
        /// Spinning always moves the date by one whole day in this stub, wherever the caret is in
        /// the text; DevExpress steps the part under the caret (day, month, year or time).
        /// </summary>
        protected override void OnSpin(SpinEventArgs e)
        {
            base.OnSpin(e);
            if (e.Handled) return;
            DateTime d = EditValue is DateTime ? (DateTime)EditValue : DateTime.Today;
            EditValue = d.AddDays(e.IsSpinUp ? 1 : -1);
            e.Handled = true;
        }

        protected override Control CreatePopupControl()
        {
            var kalendarz = new MonthCalendar { MaxSelectionCount = 1, ShowToday = Properties.ShowToday };
            if (EditValue is DateTime) kalendarz.SetDate((DateTime)EditValue);
            kalendarz.Size = kalendarz.PreferredSize;
            kalendarz.DateSelected += (s, e) =>
            {
                DateTime stara = EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue;
                ZamknijPopup(e.Start.Date + stara.TimeOfDay, true);
            };
            return kalendarz;
        }
    }
}
