using System;
using System.Windows.Forms;
using System.IO;

namespace InstallHelper
{
    public class InstallUpdates
    {
        /// <summary>
        /// This file is expected next to the executable.
        /// </summary>
        public const string XP_SP2_UPDATE = "WindowsXP-KB921337-x86-PLK.exe";
        private const string SP2="Service Pack 2";
        /// <summary>
        /// Windows Installer code meaning the install succeeded but a reboot is needed; it is not
        /// checked here.
        /// </summary>
        public const int ERROR_SUCCESS_REBOOT_REQUIRED = 3010;

        /// <summary>
        /// Wszystkie wymagane poprawki instalowane w module instalatora, ktory ma wieksza autonomocznosc.
        /// Teraz jest tylko jedna poprawka dotycząca systemu WindowsXP SP2 i błędu z instalowaniem sql'a. Para się sql Server crashuje podczas instalacji.
        /// </summary>
        /// <returns>Kod błędu z instalacji</returns>
        public int InstallXPUpdates()
        {
            Komunikaty.Info("Rozpoczecie instalowania dodatk poprawiającego crash systemu po instalacji SQL Server'a");
            //jesli Windows Xp
            if ((Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1))
            {
                Komunikaty.Info("Rozpoznany system Windows XP");
                // Case-insensitive substring match on the service pack string.
                if (Environment.OSVersion.ServicePack.ToLower().Contains(SP2.ToLower())) //Service Pack 2
                {
                    Komunikaty.Info("Rozpoznany Service Pack 2");
                    return InstallAntyXPSp2SystemCrashUpdate();
                }
                else
                {
                    Komunikaty.Info("Zainstalowany jest inny Service Pack niż Service Pack 2 lub nie ma go w ogółe");
                }
            }
            else
            {
                Komunikaty.Info("Inny system operacyjny niż Windows XP");
            }
            Komunikaty.Info("Instalacja poprawek zakończona");
            return 0;
        }
        
        /// <summary>
        /// poprawka do systemu powodujaca bluescreena i restart systemu po instalacji niektórych instalatorów w systemie Windows Xp z SP2
        /// </summary>
        /// <returns></returns>
        private int InstallAntyXPSp2SystemCrashUpdate()
        {
            String filePath = Path.Combine(Application.StartupPath, XP_SP2_UPDATE);
            if (!File.Exists(filePath))
            {
                Komunikaty.Error("Nie znaleziono pliku: WindowsXP-KB921337-x86-PLK.exe", null);
                // -1 means the hotfix file is missing; any other value is the installer's own exit
                // code.
                return -1;
            }
            Komunikaty.Info("Uruchomienie instalacji poprawki: " + filePath + " /passive");
            // "/passive" shows progress only and asks no questions.
            var result = Pomocnik.Uruchom(filePath, "/passive");
            Komunikaty.Info("Wynik instalacji: " + result.ToString());
            return result;
        }
    }
}
