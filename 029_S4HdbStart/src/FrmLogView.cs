using System;
using System.IO;
using System.Windows.Forms;
using GarleVia;
using TortaDor;

namespace S4HdbStart
{
    /// <summary>
    /// Shows this month's log file and then every line the log writes while the window is open.
    /// </summary>
    public partial class FrmLogView : Form
    {
        public FrmLogView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the file and starts listening only once the window exists, so every later line
        /// is handed to the window's own thread.
        /// </summary>
        private void FrmLogView_Load(object sender, EventArgs e)
        {
            // Same folder and monthly file name as Log.Zlog writes, e.g. dbLOG202403.TXT.
            string strPlik = Path.Combine(Wspolne.LogFolder, "dbLOG" + DateTime.Now.Year.ToString("D4") + DateTime.Now.Month.ToString("D2") + ".TXT");

            try
            {
                if (Wspolne.LogFolder.Length > 0 && File.Exists(strPlik))
                {
                    rtbLog.Text = File.ReadAllText(strPlik);
                }
            }
            catch (IOException)
            {
            }

            Log.Get().eventOnInfo += Log_eventOnInfo;
        }

        /// <summary>
        /// The log calls this from the thread that writes, with the line as sender.
        /// </summary>
        private void Log_eventOnInfo(object sender, EventArgs ea)
        {
            if (!this.IsDisposed && this.IsHandleCreated)
            {
                try
                {
                    this.BeginInvoke(new Action<string>(Dopisz), sender.ToString());
                }
                catch (InvalidOperationException)
                {
                    // The window was closed on its own thread between the check and the call.
                }
            }
        }

        private void Dopisz(string p_strLinia)
        {
            rtbLog.AppendText(p_strLinia);
            rtbLog.ScrollToCaret();
        }

        private void FrmLogView_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Get().eventOnInfo -= Log_eventOnInfo;
        }
    }
}
