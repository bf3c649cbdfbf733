// Stand-in for DevExpress OptionsLayoutBase (outside UI suite, not served here): which parts of a layout are saved or restored.
namespace DevExpress.Utils
{
    public class OptionsLayoutBase
    {
        private static readonly OptionsLayoutBase s_pelny = new OptionsLayoutBase();

        /// <summary>Every part of the layout.</summary>
        public static OptionsLayoutBase FullLayout { get { return s_pelny; } }
    }
}
