/*
 * A PictureBox whose OnPaint guards itself with a flag. The first paint takes the flag, paints
 * normally and then releases it. A paint that arrives while the flag is held, whether nested or
 * set by an outside call to Lock, still paints, but any exception it throws is swallowed.
 */
namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class VbxVideoBox : System.Windows.Forms.PictureBox
    {
        private bool m_bLock = false;

        public VbxVideoBox()
        {
        }

        /// <summary>
        /// Returns true only when the flag was clear and is now set; UnLock clears it
        /// unconditionally, whoever set it.
        /// </summary>
        public bool Lock()
        {
            if (m_bLock == false)
            {
                m_bLock = true;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void UnLock()
        {
            m_bLock = false;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            bool bLock = Lock();

            if (bLock == true)
            {
                base.OnPaint(pe);
                UnLock();
            }
            else
            {
                try
                {
                    base.OnPaint(pe);
                }
                catch
                {
                }
            }
        }
    }
}
