using System;

namespace InstallHelper
{
    /// <summary>
    /// Instaluje w bazie szablony wydruków z pliku Raporty.dat (DSRaporty, jak go wypisuje
    /// InstallHelper z pięcioma argumentami) i zgłasza postęp zdarzeniem KomunikatInstalacji.
    /// </summary>
    public class InstalatorPlikow
    {
        /// <summary>
        /// Postęp instalacji w procentach (0..100), czytany przez odbiorcę komunikatu.
        /// </summary>
        public int m_iProcent = 0;

        /// <summary>
        /// Komunikat o postępie: nadawcą jest instalator, argumentem EventArgs&lt;string&gt; z tekstem.
        /// </summary>
        public event EventHandler KomunikatInstalacji;

        private LogowanieInstallHelpera _log = new LogowanieInstallHelpera();

        /// <summary>
        /// Każdy raport pliku idzie przez spRAD_EdytujRaportDevEx jako wbudowany. Raport, który już
        /// jest w bazie, dostaje nową treść; jego znaczniki domyślności i ukrycia zostają, bo
        /// zmiana nie jest wymuszona. Nieudany zapis jednego raportu jest zgłaszany, a instalacja
        /// idzie dalej.
        /// </summary>
        public void InstalujSzablonyWydrukow(OpisBazyDanych opisBazy, string sciezkaPliku)
        {
            m_iProcent = 0;
            DSRaporty dsRaporty = new DSRaporty();
            dsRaporty.ReadXml(sciezkaPliku);

            int iloscRaportow = dsRaporty.RAD_RaportyDevEx.Count;
            ZglosKomunikat(Wspolne.Napis("Ilość raportów do zainstalowania") + ": " + iloscRaportow.ToString());

            SqlPolaczenieInstallHelpera polaczenie = opisBazy.PobierzPolaczenie();
            try
            {
                int licznik = 0;
                foreach (DSRaporty.RAD_RaportyDevExRow raport in dsRaporty.RAD_RaportyDevEx)
                {
                    licznik++;
                    m_iProcent = 100 * licznik / iloscRaportow;
                    int wynik = SqlKomendyInstallHelper.EdytujRaportDevEx(polaczenie, raport.RAD_NazwaRaportu, raport.RAD_Nazwa, raport.RAD_Plik,
                        raport.RAD_CzyDomyslny, true, false, raport.RAD_CzyUkryty, false, false);
                    if (wynik < 0)
                    {
                        ZglosKomunikat(Wspolne.Napis("Nie udało się zapisać raportu") + ": " + raport.RAD_NazwaRaportu + " / " + raport.RAD_Nazwa);
                    }
                    else
                    {
                        ZglosKomunikat(Wspolne.Napis("Zapisano raport") + ": " + raport.RAD_NazwaRaportu + " / " + raport.RAD_Nazwa);
                    }
                }
            }
            finally
            {
                polaczenie.Close();
            }
        }

        private void ZglosKomunikat(string p_strKomunikat)
        {
            _log.Zapisz(p_strKomunikat);
            if (KomunikatInstalacji != null)
            {
                KomunikatInstalacji(this, new EventArgs<string>(p_strKomunikat));
            }
        }
    }
}
