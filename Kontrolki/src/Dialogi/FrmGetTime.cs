/*
 * Dialog prompting for one time value, read back through its _Time property.
 */
using DevExpress.XtraEditors;

namespace Kontrolki.Dialogi
{
	public partial class FrmGetTime : XtraForm
	{
		public FrmGetTime()
		{
			InitializeComponent();
		}
	}
}
