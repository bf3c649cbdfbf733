namespace Licencja
{
    /// <summary>
    /// Odpowiedź centrali na numer podany przez zablokowany program (odblokowanie bez połączenia).
    /// Wylicza ją centrala producenta; drzewo projektu nie zawiera tego wyliczenia, więc żaden klucz wpisany
    /// przy odblokowaniu nie jest tu przyjmowany.
    /// </summary>
    public static class KluczCentrali
    {
        /// <summary>
        /// -1: brak odpowiedzi centrali dla numeru (klucz, którego cyfry kontrolne sumują się do 9, nie daje -1).
        /// </summary>
        public static int PodajWynik(int p_iNumerOdKlienta)
        {
            return -1;
        }
    }
}
