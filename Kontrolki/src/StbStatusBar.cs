/*
 * Declares StbStatusBar, a Windows Forms StatusBar subclass with no added members.
 */
using Kontrolki.Interfejsy;
using System.Drawing;
using System.Windows.Forms;

namespace Kontrolki
{
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.StatusBar))]
	public class StbStatusBar : System.Windows.Forms.StatusBar
	{
		public StbStatusBar()
		{
		}
	}
}
