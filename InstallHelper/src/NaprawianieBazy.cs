namespace InstallHelper
{
    /// <summary>
    /// Naprawa bazy przed aktualizacją jej struktury (i po odtworzeniu bazy demonstracyjnej):
    /// spNaprawBazePoAktualizacji. Jak inne klasy naprawcze, przy aktualizacji z pobranych plików
    /// wywołuje wersję z InstallHelper.exe katalogu aktualizacji.
    /// </summary>
    public class NaprawianieBazy : NaprawianieBazowe
    {
        /// <summary>
        /// Wykonuje naprawę dla podanej bazy; nic nie robi bez opisu bazy.
        /// </summary>
        public static void NaprawBaze(OpisBazyDanych opisBazy, string katalogPlikow, EnumSposobAktualizacji sposobAktualizacji)
        {
            if (opisBazy == null)
            {
                return;
            }
            new NaprawianieBazy().NaprawPrzedAktualizacja(opisBazy, katalogPlikow ?? string.Empty, sposobAktualizacji);
        }

        public override void NaprawPo(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie bazy po");
        }

        public override void NaprawPrzed(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie bazy przed");
            OpisBazyDanych opisBazy = new OpisBazyDanych() { Serwer = serwer, NazwaBazyDanych = nazwaBazy, Uzytkownik = login, Haslo = haslo };
            // On the connection of the given database: NaprawBazePoAktualizacji takes the configured
            // one, which a new installation has not saved yet.
            SqlKomendyInstallHelper.PobierzDataSetNiezaleznie(opisBazy.PobierzPolaczenie(), "exec spNaprawBazePoAktualizacji", true);
        }
    }
}
