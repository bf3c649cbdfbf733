using System;
using System.Diagnostics;
using System.IO;


namespace Narzedzia
{
	public class Logowanie
	{
		private string m_strKatalog;
		static Logowanie m_LogBiezacy;
		// The threads of one program write the same monthly file: one at a time, or the second open fails and its line is lost.
		static readonly object m_oZapisLock = new object();

		/// <summary>
		/// An empty path falls back to Katalogi.DebugLog; if the directory cannot be created the
		/// path is cleared and every write returns false.
		/// </summary>
		public Logowanie(string p_strKatalog)
		{
			if (p_strKatalog.Length == 0)
				m_strKatalog = Katalogi.DebugLog;
			else
				m_strKatalog = p_strKatalog;
			if (!Directory.Exists(m_strKatalog))
			{
				try
				{
					Directory.CreateDirectory(m_strKatalog);
				}
				catch
				{
					m_strKatalog = string.Empty;
				}
			}
		}

        public bool Zapisz(string p_strZapis)
        {
            return this.Zapisz(p_strZapis, true);
        }

		public bool Zapisz(string p_strZapis, bool p_bZapiszWersje)
		{
			if (m_strKatalog.Length == 0)
				return false;
			StreamWriter sw = null;
			DateTime czas = DateTime.Now;

			// One file per month, e.g. March 2024 gives LOG202403.TXT.
			string strNazwaPliku = "LOG" + czas.Year.ToString("D4") + czas.Month.ToString("D2") + ".TXT";
			string strPelnaNazwaPliku = Path.Combine(m_strKatalog, strNazwaPliku);
			

			lock (m_oZapisLock)
			try
			{

				// o ile plik istnieje, otworzy go do dopisywania,
				// a jak nie, to utworzy nowy
				sw = new StreamWriter(strPelnaNazwaPliku, true);
                
                // The line holds only day and month, because the year and month are in the file
                // name.
                sw.WriteLine(czas.ToString("dd-MM HH:mm:ss.fff") + (p_bZapiszWersje ? " v." + DaneStale.WersjaProgramu : "") + " -> " + p_strZapis);
				sw.Flush();
				
			}
			catch
			{
				// nie mogê otworzyæ pliku do zapisu....
				// trudno..., w sumie nic z tym nie mogê zrobiæ
				return false;
			}
			finally
			{
				if (sw != null)
					sw.Close();
			}
			
			return true;
		}

		public bool ZapiszEventLog(string p_strZapis)
		{
            return true;
		}

		public void ZapiszZWewnetrznymi(Exception exc)
		{
			// Writes message and stack trace of each exception in the chain, outermost first.
			while (exc != null)
			{
				Zapisz(exc.Message);
				Zapisz(exc.StackTrace);
				exc = exc.InnerException;
			}
		}

		public static bool ZapiszDoLoguBiezacego(string p_strKomunikat)
		{
			return Logowanie.ZapiszDoLoguBiezacego(p_strKomunikat, true);
		}

		public static bool ZapiszDoLoguBiezacego(string p_strKomunikat, bool p_bZapiszWersje)
		{
			// The shared log is created on first use, always in Katalogi.DebugLog.
			if(m_LogBiezacy == null)
				m_LogBiezacy = new Logowanie(Katalogi.DebugLog);
			return m_LogBiezacy.Zapisz(p_strKomunikat, p_bZapiszWersje);
		}

		public static void ZapiszDoLoguBiezacegoExceptionZWewnetrznymi(Exception p_ex)
		{
			if(m_LogBiezacy == null)
				m_LogBiezacy = new Logowanie(Katalogi.DebugLog);
			m_LogBiezacy.ZapiszZWewnetrznymi(p_ex);
		}

	}
}
