using System;
using System.IO;

namespace DriverZamkaRoger
{
    /// <summary>
    /// Dziennik drivera: każdy wpis dopisywany do pliku DriverZamkaRoger.log w katalogu bieżącym.
    /// </summary>
    public static class Logowanie
    {
        public static void ZapiszDoLogu(string p_strKomunikat)
        {
            try
            {
                File.AppendAllText("DriverZamkaRoger.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + p_strKomunikat + Environment.NewLine);
            }
            catch (Exception)
            {
                //dziennik nie może zatrzymać drivera
            }
        }
    }
}
