/*
 * Appends gate diagnostics to a daily text file in Katalogi.DebugLog, named with today's date, and
 * creates the directory when needed. Whether to log is read once from the PelneLogowanieBramek
 * semaphore and then cached. The WriteLog overloads skip writing and return true when logging is
 * suspended, while WriteLogBlad writes regardless. Failed file writes return false instead of
 * throwing.
 */
using System;
using System.IO;
using Narzedzia;

namespace Bramki.TicketGates
{
	public class TicketGateLogger
	{
		private static string DirectoryPath = Katalogi.DebugLog;
		
		/// <summary>
		/// Logging is suspended when the semaphore value is empty. The value is read only on first
		/// use, so later changes to it are not seen by this process.
		/// </summary>
		private static bool SuspendLogger
		{
			get
			{
				if (!_czyOdczytalSemaforZawieszeniaLogowania)
				{
					_suspendLogger = Semafory._WartoscSemafora("PelneLogowanieBramek").Length>0 ? false: true;
					_czyOdczytalSemaforZawieszeniaLogowania = true;
				}
				return _suspendLogger;
			}
		}

		private static bool _suspendLogger;
		private static bool _czyOdczytalSemaforZawieszeniaLogowania = false;
		
		
		private static string NazwaPliku
		{
			get
			{
				// A new file starts each day; every write reopens it in append mode.
				return "log_bramek_"+DateTime.Today.ToString("yyyy-MM-dd")+".txt";
			}
		}
		
		/// <summary>
		/// Writes a timestamp, then each byte as unpadded hex followed by a space, so 0x0A appears
		/// as "A".
		/// </summary>
		public static bool WriteLog(Byte[] Dane)
		{
			try
			{
				if (SuspendLogger) return true;
			  
				if (!Directory.Exists(DirectoryPath))
				{
					Directory.CreateDirectory(DirectoryPath);
				}
				using (var sw = new StreamWriter(Path.Combine(DirectoryPath, NazwaPliku), true))
				{			
				  sw.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" ");
				  for(int i=0; i<Dane.Length; i++)
				  { sw.Write(Dane[i].ToString("X")+" "); }
				  sw.WriteLine("");
				  sw.Close();
				}
				
			return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

        /// <summary>
        /// Uses the same line format as the string WriteLog, but writes even when logging is
        /// suspended.
        /// </summary>
        public static bool WriteLogBlad(String operationName, string message)
        {
        	try
			{
				if (!Directory.Exists(DirectoryPath))
				{
					Directory.CreateDirectory(DirectoryPath);
				}
				
				using (var sw = new StreamWriter(Path.Combine(DirectoryPath, NazwaPliku), true))
				{
				  sw.WriteLine(string.Format("Time = {0}, Operation = {1}, {2}", DateTime.Now, operationName, message));
				  sw.Close();
				}
				
			    return true;
			}
			catch (Exception)
			{
				return false;
			}
        }

		public static bool WriteLog(string operationName, string message, bool isDebug)
		{
			try
			{
				if (SuspendLogger) return true;

				if (!Directory.Exists(DirectoryPath))
				{
					Directory.CreateDirectory(DirectoryPath);
				}
				using (var sw = new StreamWriter(Path.Combine(DirectoryPath, NazwaPliku), true))
				{
				  sw.WriteLine(string.Format("Time = {0}, Operation = {1}, {2}", DateTime.Now, operationName, message));
				  sw.Close();
				}
				
			    return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Skips responses whose value is null or empty; otherwise it formats all fields into one
		/// line and writes it through the string overload.
		/// </summary>
		public static bool WriteLog(TicketGateResponse ticketGateResponse,
					                int gateId, string controllerIpAddress, string message, string gateName)
        {
            if (SuspendLogger) return true;
        	
			var value = ticketGateResponse.Value ?? string.Empty;
			
            if (string.IsNullOrEmpty(value.ToString())) return true;
            
			const string TEMPLATE = "Time = {0}, Command = {1}, Result = {2}, Value={3}, GateId = {4}, ControllerIpAddress = {5}, Message = {6}";
			
			var logMessage = string.Format(TEMPLATE, DateTime.Now, ticketGateResponse.RequestCommand, ticketGateResponse.Result, value, gateId, controllerIpAddress, message);

			return TicketGateLogger.WriteLog("response", logMessage, false);
		}
	}
}
