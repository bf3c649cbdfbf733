// Stand-in for DevExpress XtraEditors enums (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Search, Clear, SpinUp, SpinDown, SpinRight, SpinLeft, Combo, DropDown, Delete }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum EditValueChangedFiringMode { Default, Buffered }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
}
