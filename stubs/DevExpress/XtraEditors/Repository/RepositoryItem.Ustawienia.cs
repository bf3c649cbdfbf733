// Stand-in for DevExpress editor settings (outside UI suite, not served here): date edit mask, lookup header click,
// sort column and Enter validation (stored), mask completion, lookup column with format and alignment.
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum HeaderClickMode { Default, AutoSearch, Sorting }

    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, DevExpress.Utils.FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString ?? string.Empty;
            Visible = visible;
            Alignment = alignment;
        }

        public DevExpress.Utils.HorzAlignment Alignment { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class MaskProperties
    {
        public AutoCompleteType AutoComplete { get; set; }
    }

    public partial class RepositoryItemDateEdit
    {
        /// <summary>The date format ("d" date, "g" date and time) used to show and edit the value.</summary>
        public string EditMask
        {
            get { return Mask.EditMask; }
            set
            {
                Mask.EditMask = value ?? string.Empty;
                DisplayFormat.FormatString = Mask.EditMask;
                EditFormat.FormatString = Mask.EditMask;
                OnPropertiesChanged();
            }
        }
    }

    public partial class RepositoryItemLookUpEdit
    {
        public HeaderClickMode HeaderClickMode { get; set; }
        public int SortColumnIndex { get; set; }
        public bool ValidateOnEnterKey { get; set; }
    }
}
