// Stand-in for DevExpress bar texts (outside UI suite, not served here): only the members Back end calls.
using DevExpress.XtraBars.Customization;

namespace DevExpress.XtraBars.Localization
{
    /// <summary>Ids of the bars' texts (numbers as the callers' comments give them).</summary>
    public enum BarString
    {
        None = 0, AddOrRemove = 2, ResetBar = 3, ResetBarCaption = 4, ResetButton = 5, CustomizeButton = 6,
        ToolbarNameCaption = 8, NewToolbarCaption = 9, RenameToolbarCaption = 11, CustomizeWindowCaption = 12,
        MenuAnimationSystem = 13, MenuAnimationNone = 14, MenuAnimationSlide = 15, MenuAnimationFade = 16,
        MenuAnimationUnfold = 17, MenuAnimationRandom = 18, Name = 30, NameMenu = 31, NameStatusBar = 32
    }

    /// <summary>Texts of the bars and the control of the customization window; the base gives the id's name.</summary>
    public class BarLocalizer
    {
        public virtual string GetLocalizedString(BarString str)
        {
            return str.ToString();
        }

        protected virtual CustomizationControl CreateCustomizationControl()
        {
            return new CustomizationControl();
        }
    }
}
