/*
 * Entry point that turns key=value command-line arguments into property settings on an FrmOkno
 * instance, then calls Start inside a using block so the form is disposed afterwards. Any
 * exception from that sequence is appended, with a timestamp, message and stack trace, to
 * TerminalPepAPI.log in the current directory.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TerminalPepAPI
{
    static class Program
    {
        /// <summary>Główny punkt wejścia dla aplikacji.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments the program exits before the form is created.
            if (args == null || args.Length == 0) return;

            try
            {
                using (FrmOkno okno = new FrmOkno())
                {
                    foreach (string line in args)
                    {
                        // Splitting on '=' with RemoveEmptyEntries works as follows: "kwota=1500"
                        // gives two parts and is applied, while "tid=" gives one part and "a=b=c"
                        // gives three, so both of those are skipped.
                        string[] param = line.Split(new char[] {'='}, StringSplitOptions.RemoveEmptyEntries);

                        if (param.Length == 2)
                        {
                            // Keys match case-insensitively and unknown keys are ignored. A
                            // numeric value that fails int.TryParse leaves the property unchanged.
                            switch (param[0].ToLower())
                            {
                                case "tid": okno.Tid = param[1]; break;
                                // All double-quote characters are removed from the path value.
                                case "storage_path": okno.StoragePath = param[1].Replace("\"", ""); break;
                                case "timeout": { int timeout; if (int.TryParse(param[1], out timeout)) okno.Timeout = timeout; } break;
                                // Only the exact strings "1" and "true" enable logging; any other
                                // value, including "True", sets it to false.
                                case "logging": okno.LoggingToFile = param[1] == "1" || param[1] == "true"; break;
                                case "com": { int port; if (int.TryParse(param[1], out port)) okno.PortCom = port; } break;
                                case "comm_port": { int port; if (int.TryParse(param[1], out port)) okno.CommPort = port; } break;
                                case "broadcast_port": { int port; if (int.TryParse(param[1], out port)) okno.BroadcastPort = port; } break;
                                case "local_ip": okno.LocalIp = param[1]; break;
                                case "typ": { int typ; if (int.TryParse(param[1], out typ)) okno.TypTransakcji = typ; } break;
                                case "kwota": { int kwota; if (int.TryParse(param[1], out kwota)) okno.Kwota = kwota; } break;
                                case "auth_code": okno.AuthCode = param[1]; break;
                                case "auth_stan": { int stan; if (int.TryParse(param[1], out stan)) okno.Stan = stan; } break;
                            }
                        }
                    }

                    okno.Start();
                }
            }
            catch (Exception ex)
            {
                // A failure while writing the log is swallowed, so the program still ends without
                // an unhandled exception.
                try
                {
                    // The timestamp is format argument {3} but is printed first, and {2} inserts a
                    // line break after the message and after the stack trace.
                    File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "TerminalPepAPI.log"),
                        string.Format("{3:yyyy-MM-dd HH:mm:ss.fff} Exception message: {0}{2}\tStackTrace: {1}{2}", ex.Message,
                            ex.StackTrace, Environment.NewLine, DateTime.Now), Encoding.UTF8);
                }
                catch { }
            }
        }
    }
}
