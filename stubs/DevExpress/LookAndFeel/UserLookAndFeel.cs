// Stand-in for DevExpress LookAndFeel (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Stored paint style of a control (plain values).</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel s_domyslny = new UserLookAndFeel { Style = LookAndFeelStyle.Skin };

        public static UserLookAndFeel Default { get { return s_domyslny; } }

        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public string SkinName { get; set; } = string.Empty;

        public void SetSkinStyle(string p_strSkin) { SkinName = p_strSkin; Style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = false; }
    }
}
