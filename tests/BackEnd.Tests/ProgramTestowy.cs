using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Test helper: paths under the repository (the folder that holds BackEnd.sln) and a part's built
    /// program started under mono, with MONO_IOMAP=all and its output drained.
    /// </summary>
    internal static class ProgramTestowy
    {
        public static string Sciezka(params string[] p_tab_strCzesci)
        {
            string katalog = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(katalog, "BackEnd.sln"))) katalog = Path.GetDirectoryName(katalog);
            return Path.Combine(katalog, Path.Combine(p_tab_strCzesci));
        }

        /// <summary>Folder of a part's built program, e.g. Bin("ZalveTo").</summary>
        public static string Bin(string p_strCzesc)
        {
            return Sciezka(p_strCzesc, "bin", "Debug", "net48");
        }

        /// <summary>Starts the exe; p_tab_strZmienne are "NAME=value" pairs of its environment; a null folder keeps the current one.</summary>
        public static Process Start(string p_strExe, string p_strArgumenty, string p_strKatalog, params string[] p_tab_strZmienne)
        {
            var start = new ProcessStartInfo("mono", "\"" + p_strExe + "\" " + p_strArgumenty) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            if (p_strKatalog != null) start.WorkingDirectory = p_strKatalog;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (string zmienna in p_tab_strZmienne)
            {
                int i = zmienna.IndexOf('=');
                start.EnvironmentVariables[zmienna.Substring(0, i)] = zmienna.Substring(i + 1);
            }
            Process proces = Process.Start(start);
            proces.OutputDataReceived += (s, e) => { };
            proces.ErrorDataReceived += (s, e) => { };
            proces.BeginOutputReadLine();
            proces.BeginErrorReadLine();
            return proces;
        }

        /// <summary>Runs the exe to its end (30 s at most, asserted).</summary>
        public static void Uruchom(string p_strExe, string p_strArgumenty, string p_strKatalog, params string[] p_tab_strZmienne)
        {
            using (Process proces = Start(p_strExe, p_strArgumenty, p_strKatalog, p_tab_strZmienne))
            {
                bool koniec = proces.WaitForExit(30000);
                if (!koniec) proces.Kill();
                Assert.True(koniec);
            }
        }
    }
}
