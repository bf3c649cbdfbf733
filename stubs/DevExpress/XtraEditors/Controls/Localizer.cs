// Stand-in for DevExpress editor texts (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>Ids of the editors' texts (numbers as the callers' comments give them).</summary>
    public enum StringId
    {
        InvalidValueText, DateEditToday, OK, Cancel,
        NavigatorTextStringFormat = 21, LookUpEditValueIsNull = 35,
        ColorTabCustom = 44, ColorTabWeb = 45, ColorTabSystem = 46,
        XtraMessageBoxOkButtonText = 47, XtraMessageBoxCancelButtonText = 48,
        XtraMessageBoxYesButtonText = 61, XtraMessageBoxNoButtonText = 62, XtraMessageBoxAbortButtonText = 63,
        XtraMessageBoxRetryButtonText = 64, XtraMessageBoxIgnoreButtonText = 65,
        TextEditMenuUndo = 66, TextEditMenuCut = 67, TextEditMenuCopy = 68, TextEditMenuPaste = 69,
        TextEditMenuDelete = 70, TextEditMenuSelectAll = 71, FilterShowAll = 72
    }

    /// <summary>Texts of the editors; a derived class gives its own, the base gives the id's name.</summary>
    public class Localizer
    {
        public virtual string GetLocalizedString(StringId id)
        {
            return id.ToString();
        }
    }
}
