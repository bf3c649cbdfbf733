using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GarleVia;
using TortaDor;

namespace S4HdbStart
{
    /// <summary>
    /// Shows the end of this month's log file and then every line the log writes while the window is open.
    /// </summary>
    public partial class FrmLogView : Form
    {
        // How much of the month's file the window starts with: the window follows the current run.
        private const int POCZATEK_ZNAKOW = 64 * 1024;

        private readonly ConcurrentQueue<string> m_kolejka = new ConcurrentQueue<string>();
        private readonly Timer m_zegar = new Timer { Interval = 250 };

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
                    using (var fs = new FileStream(strPlik, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        fs.Seek(Math.Max(0, fs.Length - POCZATEK_ZNAKOW), SeekOrigin.Begin);
                        rtbLog.Text = new StreamReader(fs).ReadToEnd();
                    }
                }
            }
            catch (IOException)
            {
            }

            Log.Get().eventOnInfo += Log_eventOnInfo;
            m_zegar.Tick += (s, a) => Dopisz();
            m_zegar.Start();
        }

        /// <summary>
        /// The log calls this from the thread that writes, with the line as sender; the window's timer appends it.
        /// </summary>
        private void Log_eventOnInfo(object sender, EventArgs ea)
        {
            m_kolejka.Enqueue(sender.ToString());
        }

        /// <summary>
        /// Appends every line queued so far at once, a few times a second: a run writes lines faster than the box takes them.
        /// </summary>
        private void Dopisz()
        {
            var sb = new StringBuilder();
            string strLinia;
            while (m_kolejka.TryDequeue(out strLinia))
            {
                sb.Append(strLinia);
            }

            if (sb.Length > 0)
            {
                rtbLog.AppendText(sb.ToString());
                rtbLog.ScrollToCaret();
            }
        }

        private void FrmLogView_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Get().eventOnInfo -= Log_eventOnInfo;
            m_zegar.Stop();
        }
    }
}
