using System;
using System.IO;
using Narzedzia;

namespace Zamki
{
    /// <summary>
    /// Klasa bazowa koderów kart zamków hotelowych: odczyt, kasowanie i zapis karty oraz
    /// uruchamianie programu obsługi kodera (drivera), który odpowiada w pliku wynikowym.
    /// </summary>
    public abstract class ZamekBazowa
    {
        /// <summary>
        /// Czas na położenie karty na koderze i pracę drivera (sekundy)
        /// </summary>
        private const Int32 CzasDrivera = 60;

        private SqlPolaczenie m_PolaczenieSql = null;

        /// <summary>
        /// Połączenie z bazą (ustawienia KonfiguracjaPolaczenia), tworzone przy pierwszym użyciu
        /// </summary>
        protected SqlPolaczenie PolaczenieSql
        {
            get
            {
                if (m_PolaczenieSql == null)
                    m_PolaczenieSql = new SqlPolaczenie();
                return m_PolaczenieSql;
            }
        }

        /// <summary>
        /// Program obsługi kodera w katalogu roboczym aplikacji; pusty, gdy koder jest obsługiwany przez bibliotekę
        /// </summary>
        protected virtual String NazwaDrivera
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Plik, w którym driver zapisuje odpowiedź (w katalogu roboczym aplikacji)
        /// </summary>
        public virtual String NazwaPlikuDrivera
        {
            get { return String.Empty; }
        }

        internal abstract void Inicjalizuj();

        public abstract ZamekKartaInfo CzytajKarte();

        public abstract void KasujKarte();

        public abstract void ZapiszKarte(ZamekKartaInfo kartaInfo, Int64 RZMID, Int32 OPRID);

        /// <summary>
        /// Koder zamków podanego rodzaju, gotowy do pracy; rodzaj bez obsługi daje NotSupportedException
        /// </summary>
        public static ZamekBazowa Utworz(EnumRodzajZamka p_Rodzaj)
        {
            ZamekBazowa zamek;
            switch (p_Rodzaj)
            {
                case EnumRodzajZamka.OrbitaRf: zamek = new ZamekOrbitaRf(); break;
                case EnumRodzajZamka.ElnoroCr01: zamek = new ZamekElnoroCr01(); break;
                case EnumRodzajZamka.ElnoroCr02: zamek = new ZamekElnoroCr02(false); break;
                case EnumRodzajZamka.ElnoroCr02Usb: zamek = new ZamekElnoroCr02(true); break;
                case EnumRodzajZamka.CISA: zamek = ZamekCISA.Instance; break;
                default:
                    throw new NotSupportedException(Napisy.Napis("Nieobsługiwany rodzaj zamków") + ": " + p_Rodzaj.ToString());
            }
            zamek.Inicjalizuj();
            return zamek;
        }

        /// <summary>
        /// Katalog drivera i jego pliku wynikowego: katalog roboczy aplikacji
        /// </summary>
        private String KatalogDrivera
        {
            get { return Environment.CurrentDirectory; }
        }

        private String SciezkaPlikuDrivera
        {
            get { return Path.Combine(KatalogDrivera, NazwaPlikuDrivera); }
        }

        /// <summary>
        /// Uruchamia driver z argumentami i czeka na jego koniec. Zwraca true, gdy driver skończył pracę
        /// i zostawił plik z odpowiedzią; brak drivera daje FileNotFoundException.
        /// </summary>
        protected Boolean UruchomDriver(String p_Argumenty)
        {
            UruchomienieProgramuZewnetrznego uruchomienie = new UruchomienieProgramuZewnetrznego();
            uruchomienie.NazwaProgramu = NazwaDrivera;
            uruchomienie.Katalog = KatalogDrivera;
            if (!File.Exists(Path.Combine(uruchomienie.Katalog, uruchomienie.NazwaProgramu)))
                throw new FileNotFoundException(Napisy.Napis("Brak programu obsługi zamków") + ": " + Path.Combine(uruchomienie.Katalog, uruchomienie.NazwaProgramu));

            // Odpowiedź poprzedniego wywołania nie może zostać wzięta za odpowiedź tego
            if (File.Exists(SciezkaPlikuDrivera))
                File.Delete(SciezkaPlikuDrivera);

            if (!uruchomienie.Wykonaj(p_Argumenty, CzasDrivera, false))
            {
                Logowanie.ZapiszDoLoguBiezacego(String.Format("{0}: {1}", NazwaDrivera, uruchomienie.OpisBledu));
                return false;
            }
            return File.Exists(SciezkaPlikuDrivera);
        }

        /// <summary>
        /// Odpowiedź drivera z pliku wynikowego; pusta, gdy pliku nie ma
        /// </summary>
        protected String OdczytPliku()
        {
            if (!File.Exists(SciezkaPlikuDrivera))
                return String.Empty;
            return File.ReadAllText(SciezkaPlikuDrivera).Trim();
        }
    }
}
