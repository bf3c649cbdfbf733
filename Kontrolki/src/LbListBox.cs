/*
 * Plain ListBox subclass whose only addition is its toolbox icon.
 */
namespace Kontrolki
{
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(ListBox))]
    public class LbListBox : ListBox
    {
    }
}
