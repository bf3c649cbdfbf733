/*
 * Runs external programs and Windows services. Uruchom starts a process and blocks until it exits,
 * and the service start and stop helpers pass their command to net through it.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace InstallHelper
{
	public static class Pomocnik
	{
		/// <summary>
		/// Returns the child's exit code. UseShellExecute must be false for the error stream to be
		/// redirected.
		/// </summary>
		public static int Uruchom(string p_strExe, string p_strArgs)
		{
			Process proces = new Process();
			// A program in the current folder is named by its full path: Windows looks for it there, Mono
			// only on PATH.
			ProcessStartInfo informacjeProcesu = new ProcessStartInfo(System.IO.File.Exists(p_strExe) ? System.IO.Path.GetFullPath(p_strExe) : p_strExe);
			informacjeProcesu.UseShellExecute = false;
			informacjeProcesu.CreateNoWindow = false;
			informacjeProcesu.ErrorDialog = true;
			informacjeProcesu.RedirectStandardError = true;
			informacjeProcesu.Arguments = p_strArgs;
			proces.StartInfo = informacjeProcesu;
			proces.Start();

			proces.WaitForExit();

			return proces.ExitCode;
		}

		/// <summary>
		/// True only for a service whose name matches exactly, letter case included, and whose
		/// state is Running; any exception yields false.
		/// </summary>
		public static bool CzyUruchomionySerwis(string p_strNazwa)
		{
			try
			{ 
				ServiceController[] wszystkieSerwisy = ServiceController.GetServices();
				if (wszystkieSerwisy == null) { return false; }

				foreach (ServiceController serwer in wszystkieSerwisy)
				{
					if (serwer.ServiceName.Equals(p_strNazwa) && (serwer.Status == ServiceControllerStatus.Running)) 
					{ 
						return true; 
					}
				}
			}
			catch { }

			return false;
		}

        public static void UruchomSerwis(string p_strNazwa)
        {
            // Quoting keeps a service name with spaces as one argument to net.
            var arg = string.Format("start \"{0}\"", p_strNazwa);
            Uruchom("net", arg);
        }
        public static void ZatrzymajSerwis(string p_strNazwa)
        {
            var arg = string.Format("stop \"{0}\"", p_strNazwa);
            Uruchom("net", arg);
        }
    }
}
