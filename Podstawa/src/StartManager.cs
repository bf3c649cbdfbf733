using System;
using System.Windows.Forms;
using DanePobrane;
using Kontrolki;
using Narzedzia;

namespace Podstawa
{
    /// <summary>
    /// Uruchamia moduł wybrany przez procedurę startową (DaneStale.RodzajAplikacji): dane stanowiska
    /// (DanePobraneKlasa), logowanie operatora (LogowanieOperatora), dla modułów drukujących pętlę drukarek
    /// fiskalnych (GlownaPetla), kolejkę koderów zamków (ObslugaKoderow) i spooler zamówień, potem eksport VTECH
    /// (PetlaMuchy) i liczniki obciążenia, na koniec okno modułu. Okien modułów (ekran POS, zaplecze
    /// Chef, hotel, Niebo, reklama) nie ma w tej wersji programu: moduł dochodzi do tego miejsca i mówi o tym.
    /// </summary>
    public class StartManager
    {
        private static StartManager m_startManager = null;

        protected StartManager()
        {
        }

        public static StartManager Get()
        {
            if (m_startManager == null)
                m_startManager = new StartManager();
            return m_startManager;
        }

        /// <summary>
        /// Wraca, gdy moduł kończy pracę albo nie mógł wystartować; procedura startowa zamyka wtedy program.
        /// </summary>
        /// <param name="p_strLogin">Login z parametru L:login/hasło; pusty - okno logowania.</param>
        /// <param name="p_strHaslo">Hasło z parametru L:login/hasło.</param>
        /// <param name="p_frmSplashScreen">Okno startowe, zamykane przed pierwszym oknem modułu.</param>
        public void Start(string p_strLogin, string p_strHaslo, Form p_frmSplashScreen)
        {
            EnumRodzajAplikacji rodzajAplikacji = DaneStale.RodzajAplikacji;
            Logowanie.ZapiszDoLoguBiezacego("StartManager: " + NazwaModulu(rodzajAplikacji));

            Logowanie.ZapiszDoLoguBiezacego("Pobieranie danych");
            if (!DanePobraneKlasa.Pobierz())
            {
                ZamknijOknoStartowe(p_frmSplashScreen);
                MBox.Show(Napisy.Napis("Błąd pobierania danych"), Napisy.Napis("Start aplikacji"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Logowanie.ZapiszDoLoguBiezacego("Dane pobrane");
            BuforNew.StartOdswiezaniaDanych();

            // The advertising screen works without an operator.
            if (rodzajAplikacji != EnumRodzajAplikacji.Reklama)
            {
                if (!ZalogujOperatora(p_strLogin, p_strHaslo, p_frmSplashScreen))
                {
                    Logowanie.ZapiszDoLoguBiezacego("Operator nie zalogowany");
                    return;
                }
                Logowanie.ZapiszDoLoguBiezacego("Zalogowany operator " + ZalogowanyUzytkownik.IDPracownika);
            }

            if (CzyModulDrukuje(rodzajAplikacji))
            {
                Logowanie.ZapiszDoLoguBiezacego("Start pętli drukarek fiskalnych");
                DrukarkaFiskalna.GlownaPetla.Start(Parametry.DFTID1, Parametry.DFTID2, Parametry.DF1Polaczenie, Parametry.DF2Polaczenie);
                Zamki.ObslugaKoderow.Start();
                Logowanie.ZapiszDoLoguBiezacego("Start spoolera zamówień");
                BuforNew.StartSpooleraZamowien();
            }
            ExportDoFK.PetlaMuchy.Start();
            LicznikiObciazenia.Start();

            ZamknijOknoStartowe(p_frmSplashScreen);
            OtworzModul(rodzajAplikacji);
        }

        /// <summary>
        /// POS, Chef and Hotel print: receipts on the fiscal printers and orders through the spooler. Niebo,
        /// Niebo2 and the advertising screen only show.
        /// </summary>
        public static bool CzyModulDrukuje(EnumRodzajAplikacji p_enRodzajAplikacji)
        {
            return p_enRodzajAplikacji == EnumRodzajAplikacji.Pos || p_enRodzajAplikacji == EnumRodzajAplikacji.Chef || p_enRodzajAplikacji == EnumRodzajAplikacji.Hotel;
        }

        public static string NazwaModulu(EnumRodzajAplikacji p_enRodzajAplikacji)
        {
            switch (p_enRodzajAplikacji)
            {
                case EnumRodzajAplikacji.Pos:
                    return "POS";
                case EnumRodzajAplikacji.Chef:
                    return "Chef";
                case EnumRodzajAplikacji.Hotel:
                    return "Hotel";
                case EnumRodzajAplikacji.Niebo:
                    return "Niebo";
                case EnumRodzajAplikacji.Niebo2:
                    return "Niebo2";
                case EnumRodzajAplikacji.Reklama:
                    return "Reklama";
            }
            return p_enRodzajAplikacji.ToString();
        }

        /// <summary>
        /// With a login given (L:login/hasło) the operator signs in with it and a refusal ends the start;
        /// without one the sign-in window asks, and closing it ends the start.
        /// </summary>
        private bool ZalogujOperatora(string p_strLogin, string p_strHaslo, Form p_frmSplashScreen)
        {
            LogowanieOperatora.Get().Start();

            if (!string.IsNullOrEmpty(p_strLogin))
            {
                if (LogowanieOperatora.Get().Zaloguj(p_strLogin, p_strHaslo ?? string.Empty, string.Empty, 0) < 0)
                {
                    ZamknijOknoStartowe(p_frmSplashScreen);
                    MBox.Show(Napisy.Napis("Nieprawidłowy login lub hasło"), Napisy.Napis("Start aplikacji"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }

            ZamknijOknoStartowe(p_frmSplashScreen);
            using (FrmLogowanie frmLogowanie = new FrmLogowanie(EnumTrybLogowania.Logowanie, Napisy.Napis("Logowanie"), null, null, 0, string.Empty, string.Empty))
            {
                frmLogowanie.ShowDialog();
                if (!frmLogowanie.Wynik)
                {
                    return false;
                }
                return LogowanieOperatora.Get().Zaloguj(frmLogowanie.WybranyOperator) >= 0;
            }
        }

        /// <summary>
        /// The module's own window is not part of this version: the operator is told so, and the module
        /// ends when the message is closed.
        /// </summary>
        private void OtworzModul(EnumRodzajAplikacji p_enRodzajAplikacji)
        {
            string strKomunikat = Napisy.Napis("Moduł") + " " + NazwaModulu(p_enRodzajAplikacji) + ": " +
                                  Napisy.Napis("okno modułu nie wchodzi w skład tej wersji programu.");
            Logowanie.ZapiszDoLoguBiezacego(strKomunikat);
            MBox.Show(strKomunikat, Napisy.Napis("Start aplikacji"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static void ZamknijOknoStartowe(Form p_frmSplashScreen)
        {
            if (p_frmSplashScreen != null && !p_frmSplashScreen.IsDisposed)
            {
                p_frmSplashScreen.Close();
            }
        }
    }
}
