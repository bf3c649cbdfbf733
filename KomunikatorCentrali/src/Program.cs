/*
 * Runs frmKomunikatorCentrali as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace KomunikatorCentrali
{
	static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on this thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new frmKomunikatorCentrali());
		}
	}
}
