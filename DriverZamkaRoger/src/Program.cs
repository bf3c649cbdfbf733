using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DriverZamkaRoger
{
    static class Program
    {
        /// <summary>
        /// DriverZamkaRoger.exe Rozkaz User Haslo Karta [Pokoj DataOd DataDo]; daty yyyy-MM-ddTHH:mm:ss.
        /// Wynik zapisywany do DriverZamkaRoger.out w katalogu bieżącym.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            FrmDriver Okno = new FrmDriver();
            Okno.Rozkaz = Byte.Parse(args[0]);
            Okno.User = args[1];
            Okno.Haslo = args[2];
            Okno.Karta = args[3];
            if (args.Length > 6)
            {
                Okno.Pokoj = args[4];
                Okno.DataOd = DateTime.Parse(args[5], CultureInfo.InvariantCulture);
                Okno.DataDo = DateTime.Parse(args[6], CultureInfo.InvariantCulture);
            }
            Application.Run(Okno);
            File.WriteAllText("DriverZamkaRoger.out", Okno.Wynik ?? "");
        }
    }
}
