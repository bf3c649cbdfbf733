using System;
using System.IO;
using Narzedzia;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: the launcher StartZALTARENGastronomia.exe run from its start on a private display, with
    /// the connection file (configS4H.dat) naming the given server, database and sa's password, written and removed around
    /// the run, and a temp folder of its own (TMPDIR, where the station lock's grace file lives).
    /// </summary>
    internal static class StartTestowy
    {
        public static string Exe
        {
            get { return Path.Combine(ProgramTestowy.Bin("StartZALTARENGastronomia"), "StartZALTARENGastronomia.exe"); }
        }

        /// <summary>
        /// Ends the launchers this test started with its temp folder (TMPDIR), by their ids: the one the
        /// program starts anew itself (Application.Restart) outlives the one the test started, and holds
        /// its output open.
        /// </summary>
        public static void ZakonczUruchomione(string p_strKatalogTymczasowy)
        {
            foreach (string katalog in Directory.GetDirectories("/proc"))
            {
                int id;
                if (!int.TryParse(Path.GetFileName(katalog), out id))
                    continue;
                string strSrodowisko;
                try
                {
                    strSrodowisko = File.ReadAllText(Path.Combine(katalog, "environ"));
                }
                catch (Exception)
                {
                    continue;
                }
                if (Array.IndexOf(strSrodowisko.Split('\0'), "TMPDIR=" + p_strKatalogTymczasowy) < 0)
                    continue;
                try
                {
                    System.Diagnostics.Process.GetProcessById(id).Kill();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>p_akcja acts on the program's windows; returns its exit code (0..255).</summary>
        public static int Uruchom(string p_strSerwer, string p_strBaza, string p_strHaslo, string p_strArgumenty, string p_strKatalogTymczasowy, Action<ProgramNaEkranie> p_akcja)
        {
            string strPlik = Path.Combine(Katalogi.DaneAplikacji, "configS4H.dat");
            byte[] kopia = File.Exists(strPlik) ? File.ReadAllBytes(strPlik) : null;
            string strTmp = Environment.GetEnvironmentVariable("TMPDIR");
            try
            {
                KonfiguracjaPolaczenia.NrStanowiska = 1;
                KonfiguracjaPolaczenia.Serwer = p_strSerwer;
                KonfiguracjaPolaczenia.Uzytkownik = "sa";
                KonfiguracjaPolaczenia.Haslo = p_strHaslo;
                KonfiguracjaPolaczenia.BazaDanych = p_strBaza;
                KonfiguracjaPolaczenia.ZapiszPlik();

                // The program takes its environment from this process when it starts.
                ProgramNaEkranie program;
                // cmd (wmic) for the computer's UUID of the licence registration: stubs/WindowsCmd.
                string strPath = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("TMPDIR", p_strKatalogTymczasowy);
                Environment.SetEnvironmentVariable("PATH", ProgramTestowy.Sciezka("stubs", "WindowsCmd") + Path.PathSeparator + strPath);
                try
                {
                    program = new ProgramNaEkranie(Exe, p_strArgumenty);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("TMPDIR", strTmp);
                    Environment.SetEnvironmentVariable("PATH", strPath);
                }
                using (program)
                {
                    if (p_akcja != null) p_akcja(program);
                    return program.CzekajNaKoniec(300);
                }
            }
            finally
            {
                KonfiguracjaPolaczenia.UsunPlik();
                KonfiguracjaPolaczenia.Serwer = KonfiguracjaPolaczenia.Uzytkownik = KonfiguracjaPolaczenia.Haslo = KonfiguracjaPolaczenia.BazaDanych = "";
                if (kopia != null) File.WriteAllBytes(strPlik, kopia);
            }
        }
    }
}
