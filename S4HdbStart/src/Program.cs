/*
 * Reads command-line switches as switch/value pairs into local settings, each taking a default
 * when not given, and accepts each switch with a '-' or '/' prefix in any letter case. An unknown
 * switch, or a switch left without a value, shows a usage message, sets exit code -1 and stops.
 * Otherwise all settings go to one FrmMain. If the profiler value is "runonly", only
 * Profiluj(true) is called and no message loop starts; if not, the form is run as the main window.
 */
using System;
using System.Windows.Forms;

namespace S4HdbStart
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>


        [STAThread]
        static void Main(string[] p_tab_strParametryStartowe)
        {
            string strSerwer = "127.0.0.1";
            string strUser = "";
            string strPass = "";
            string strBaza = "S4Hdb";
            string strAkcja = "";
            string strJezyk = "EN";
            string strKatalog_backup = string.Empty;
            string strKatalog_bazy = string.Empty;
            string strSciezka_profilera = string.Empty;
            bool blParametryZlePodane = false;

            // Each matched switch moves i past its value as well, so for "-s db1 -d X" the loop
            // reads "-s" at 0 and "-d" at 2.
            for (int i = 0; i < p_tab_strParametryStartowe.Length; i++)
            {
                // The last argument has no value after it, so an odd count such as "-s db1 -d" is
                // flagged at index 2.
                if (i < p_tab_strParametryStartowe.Length - 1)
                {
                    switch (p_tab_strParametryStartowe[i].ToLower())
                    {
                        case "-profiler":
                        case "/profiler":
                            strSciezka_profilera = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-s":
                        case "/s":
                            strSerwer = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-u":
                        case "/u":
                            strUser = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-p":
                        case "/p":
                            strPass = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-d":
                        case "/d":
                            strBaza = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-a":
                        case "/a":
                            strAkcja = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-l":
                        case "/l":
                            strJezyk = p_tab_strParametryStartowe[i + 1];
                            i++;
                            break;
                        case "-b":
                        case "/b":
                            // Single quotes are stripped from both folder paths, so "'C:\bak'"
                            // becomes C:\bak.
                            strKatalog_backup = p_tab_strParametryStartowe[i + 1].Replace("'", "");
                            i++;
                            break;
                        case "-f":
                        case "/f":
                            strKatalog_bazy = p_tab_strParametryStartowe[i + 1].Replace("'", "");
                            i++;
                            break;
                        // An unknown switch still skips the next argument as its value, so later
                        // pairs stay aligned.
                        default:
                            blParametryZlePodane = true;
                            i++;
                            break;
                    }
                }
                else
                {
                    blParametryZlePodane = true;
                    break;
                }
            }

            // Any bad argument stops the run before any form is created.
            if (blParametryZlePodane)
            {
                MessageBox.Show("\r\nParameters:\r\n-s server\r\n-u user\r\n-p password\r\n-d database\r\n-a action\r\n-l language\r\n-b backup folder\r\n-f db folder\r\n");
                Environment.ExitCode = -1;
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FrmMain frmMain = new FrmMain(strSerwer, strUser, strPass, strBaza, strAkcja, strJezyk, strKatalog_backup, strKatalog_bazy, strSciezka_profilera);

            // Profiluj(true) is called on the constructed form, and Main returns without
            // Application.Run, so the form is never shown.
            if (strSciezka_profilera == "runonly")
            {
                frmMain.Profiluj(true);
                return;
            }

            // The form may already be disposed once its constructor returns, and then no message
            // loop is started.
            if (!frmMain.IsDisposed)
            {
                Application.Run(frmMain);
            }
        }
    }
}
