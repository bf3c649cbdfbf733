// Stand-in for DevExpress date/time/spin repository items (outside UI suite, not served here): only the members Back end calls.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            VistaTimeProperties = new RepositoryItemTimeEdit();
            AppearanceDropDownHeader = new AppearanceObject();
            AppearanceDropDownHeaderHighlight = new AppearanceObject();
            AppearanceDropDownHighlight = new AppearanceObject();
            DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d";
        }

        public override string EditorTypeName { get { return "DateEdit"; } }

        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }
        public AppearanceObject AppearanceDropDownHeader { get; private set; }
        public AppearanceObject AppearanceDropDownHeaderHighlight { get; private set; }
        public AppearanceObject AppearanceDropDownHighlight { get; private set; }
        public bool ShowToday { get; set; } = true;
        public bool ShowClear { get; set; } = true;
        public object NullDate { get; set; } = DateTime.MinValue;
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;

        /// <summary>A DateTime equal to NullDate shows as NullText.</summary>
        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime && Equals(editValue, NullDate)) return NullText ?? string.Empty;
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }

        /// <summary>
        /// No button is created, so a spin editor here has no up/down buttons. Only the keys and
        /// the mouse wheel step it, unlike DevExpress, which shows spin buttons.
        /// </summary>
        protected override DevExpress.XtraEditors.Controls.EditorButton CreateDefaultButton() { return null; }

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;

        /// <summary>Keeps the value within MinValue..MaxValue when a range is set.</summary>
        public decimal Ogranicz(decimal p_wartosc)
        {
            if (MinValue == 0m && MaxValue == 0m) return p_wartosc;
            return Math.Max(MinValue, Math.Min(MaxValue, p_wartosc));
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "T";
            EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "T";
        }

        public override string EditorTypeName { get { return "TimeEdit"; } }

        /// <summary>
        /// As with the spin item, a time editor here gets no up/down buttons, unlike DevExpress,
        /// which shows spin buttons.
        /// </summary>
        protected override DevExpress.XtraEditors.Controls.EditorButton CreateDefaultButton() { return null; }

        /// <summary>Format of the time: the mask if set, else the display format.</summary>
        public string FormatCzasu { get { return string.IsNullOrEmpty(Mask.EditMask) ? DisplayFormat.FormatString : Mask.EditMask; } }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime) return ((DateTime)editValue).ToString(FormatCzasu);
            return base.GetDisplayText(editValue);
        }
    }
}
