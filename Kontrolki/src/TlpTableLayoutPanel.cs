/*
 * Subclasses WinForms TableLayoutPanel unchanged, adding only a table-layout toolbox icon.
 */
using DevExpress.XtraEditors;
using System.Drawing;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(System.Windows.Forms.TableLayoutPanel))]
    public class TlpTableLayoutPanel: System.Windows.Forms.TableLayoutPanel
    {
    }
}
