// Stand-in for DevExpress Skins (outside UI suite, not served here): only the members Back end calls.
namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinButtonObjectPainter : DevExpress.Utils.Drawing.ObjectPainter
    {
        public SkinButtonObjectPainter(ISkinProvider provider) { Provider = provider; }
        public ISkinProvider Provider { get; private set; }
    }
}
