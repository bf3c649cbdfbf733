// Stand-in for DevExpress KeyShortcut (outside UI suite, not served here): only the members Back end calls.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>A key combination bound to an editor button.</summary>
    public class KeyShortcut
    {
        private readonly Keys m_klawisz;

        public KeyShortcut() : this(Keys.None) { }

        public KeyShortcut(Keys key)
        {
            m_klawisz = key;
        }

        public Keys Key { get { return m_klawisz; } }

        public bool IsExist { get { return m_klawisz != Keys.None; } }

        public static KeyShortcut Empty { get { return new KeyShortcut(Keys.None); } }

        public override string ToString()
        {
            return IsExist ? m_klawisz.ToString() : string.Empty;
        }
    }
}
