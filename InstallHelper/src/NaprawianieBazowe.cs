using System;
using System.IO;
using System.Reflection;

namespace InstallHelper
{
    /// <summary>
    /// Klasa bazowa dla naprawiania funkcji
    /// </summary>
    public abstract class NaprawianieBazowe
    {
        /// <summary>
        /// Nazwa helpera instalacji
        /// </summary>
        private const string HELPER_INSTALACJI = "InstallHelper.exe";

        /// <summary>
        /// Nazwa metody naprawiania poinstalacyjnego
        /// </summary>
        private const string NAZWA_METODY_NAPRAWIANIA_PO = "NaprawPo";

        /// <summary>
        /// Nazwa metody naprawiania przedinstalacyjnego
        /// </summary>
        private const string NAZWA_METODY_NAPRAWIANIA_PRZED = "NaprawPrzed";

        /// <summary>
        /// Opis bazy danych
        /// </summary>
        private OpisBazyDanych _opisBazy;

        /// <summary>
        /// Katalog plików
        /// </summary>
        private string _katalogPlikow;

        /// <summary>
        /// Sposób aktualizacji
        /// </summary>
        private EnumSposobAktualizacji _sposobAktualizacji;

        /// <summary>
        /// Napraw po wywołaniu
        /// </summary>
        public abstract void NaprawPo(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji);

        /// <summary>
        /// Napraw przed wywołaniem
        /// </summary>
        public abstract void NaprawPrzed(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji);

        /// <summary>
        /// Log
        /// </summary>
        protected LogowanieInstallHelpera Log
        {
            get { return _log; }
        }

        /// <summary>
        /// Opis bazy danych
        /// </summary>
        protected OpisBazyDanych OpisBazy
        {
            get { return _opisBazy; }
        }

        /// <summary>
        /// Katalog plików
        /// </summary>
        protected string KatalogPlikow
        {
            get { return _katalogPlikow; }
        }

        /// <summary>
        /// Sposób aktualizacji
        /// </summary>
        protected EnumSposobAktualizacji SposobAktualizacji
        {
            get { return _sposobAktualizacji; }
        }

        #region Publiczne wywołania

        /// <summary>
        /// Naprawa poaktuilzacyjna
        /// </summary>
        /// <param name="opisBazy">Opis bazy danych</param>
        /// <param name="katalogPlikow">katalog z plikami</param>
        /// <param name="sposobAktualizacji"> Sposób aktualizacji</param>
        public void NaprawPoAktualizacji(OpisBazyDanych opisBazy, string katalogPlikow, EnumSposobAktualizacji sposobAktualizacji)
        {
            Napraw(opisBazy, katalogPlikow, sposobAktualizacji, NAZWA_METODY_NAPRAWIANIA_PO);
        }

        /// <summary>
        /// Naprawa przeda aktualizacyjna
        /// </summary>
        /// <param name="opisBazy">Opis bazy danych</param>
        /// <param name="katalogPlikow">katalog z plikami</param>
        /// <param name="sposobAktualizacji">Sopsób aktualizacji</param>
        public void NaprawPrzedAktualizacja(OpisBazyDanych opisBazy, string katalogPlikow, EnumSposobAktualizacji sposobAktualizacji)
        {
            Napraw(opisBazy, katalogPlikow, sposobAktualizacji, NAZWA_METODY_NAPRAWIANIA_PRZED);
        }

        #endregion

        #region Prywatne pola

        /// <summary>
        /// Logowanie helper'a
        /// </summary>
        private LogowanieInstallHelpera _log = new LogowanieInstallHelpera();

        /// <summary>
        /// Wykonanie naprawy
        /// </summary>
        /// <param name="opisBazy">Opis bazy danych</param>
        /// <param name="katalogPlikow">Katalog z plikami</param>
        /// <param name="sposobAktualizacji">Sposób aktualizacji</param>
        /// <param name="nazwaMetody">Nazwa metody naprawiania</param>
        private void Napraw(OpisBazyDanych opisBazy, string katalogPlikow, EnumSposobAktualizacji sposobAktualizacji, string nazwaMetody)
        {
            // The fields are set before either branch, so the Log, OpisBazy, KatalogPlikow and
            // SposobAktualizacji properties read these values during the repair call, and each
            // call overwrites the previous one.
            _opisBazy = opisBazy;
            _katalogPlikow = katalogPlikow;
            _sposobAktualizacji = sposobAktualizacji;

            string plikZbiornik = Path.Combine(katalogPlikow, HELPER_INSTALACJI);

            // For a folder update or a fresh install, this assembly's own repair method runs
            // directly, and the helper in the files folder is never loaded.
            if (sposobAktualizacji == EnumSposobAktualizacji.AktualizacjaAplikacjiPrzezKatalog ||
                sposobAktualizacji == EnumSposobAktualizacji.InstalacjaAplikacji)
            {

                _log.Zapisz("Wywołanie funkcji naprawczej własnej wersji: " + GetType().FullName);

                // Only the two method-name constants are matched, so any other name does nothing
                // in this branch and still returns.
                if (nazwaMetody == NAZWA_METODY_NAPRAWIANIA_PRZED)
                {
                    NaprawPrzed(opisBazy.Serwer, opisBazy.NazwaBazyDanych, opisBazy.Uzytkownik, opisBazy.Haslo, katalogPlikow, sposobAktualizacji.ToString());
                }
                if (nazwaMetody == NAZWA_METODY_NAPRAWIANIA_PO)
                {
                    NaprawPo(opisBazy.Serwer, opisBazy.NazwaBazyDanych, opisBazy.Uzytkownik, opisBazy.Haslo, katalogPlikow, sposobAktualizacji.ToString());
                }
                return;
            }

            // A missing helper in the update folder is logged and skipped rather than thrown, so
            // the update continues without this repair step.
            if (!File.Exists(plikZbiornik))
            {
                _log.Zapisz("Nie znaleziono pliku: " + plikZbiornik + ". Funkcja naprawcza nie będzie uruchomiona");
                return;
            }

            Assembly lib = Assembly.LoadFrom(plikZbiornik);

            if (lib == null)
            {
                _log.Zapisz("Brak wskazanego pliku zawierającego funkcję naprawczą: " + plikZbiornik + " - " + GetType().FullName);
                return;
            }

            // The instance is created by this class's full type name inside the loaded helper, so
            // the derived class must keep the same namespace and name there, or the null branch
            // below logs and returns.
            object obj = lib.CreateInstance(GetType().FullName);

            if (obj == null)
            {
                _log.Zapisz("Nieudana próba utworzenia instancji klasy naprawczej: " + GetType());
                return;
            }

            // The method is looked up by name only, so the loaded version must keep a public
            // NaprawPo or NaprawPrzed with the same six string parameters, or Invoke throws.
            MethodInfo metoda = (obj.GetType().GetMethod(nazwaMetody));
            if (metoda == null)
            {
                _log.Zapisz("Nieudana próba pobrania informacji o metodzie naprawczej: " + GetType().FullName);
                return;
            }


            _log.Zapisz("Wywołanie funkcji naprawczej: " + GetType().FullName);
            // Exceptions thrown by the loaded repair method reach the caller wrapped in
            // TargetInvocationException.
            metoda.Invoke(obj, new Object[] { opisBazy.Serwer, opisBazy.NazwaBazyDanych, opisBazy.Uzytkownik, opisBazy.Haslo, katalogPlikow, sposobAktualizacji.ToString() });
        }

        #endregion
    }
}
