/*
 * Holds the display texts for the four database choices, each passed through Wspolne.Napis once
 * when the class initializes. WszystkieElementy builds a new array on every call, ordered new,
 * demo, connect, update rather than in field order.
 */
namespace InstallHelper
{
    public static class RodzajBazyDanych
    {
        public static string[] WszystkieElementy
        {
            get
            {
                return new string[] { Produkcyjna, Demonstracyjna, PodlaczDoIstniejacej, AktualizujIstniejaca };
            }
        }

        public static readonly string Demonstracyjna = Wspolne.Napis("Baza demonstracyjna");
        public static readonly string Produkcyjna = Wspolne.Napis("Baza nowa");

        public static readonly string AktualizujIstniejaca = Wspolne.Napis("Aktualizuj istniejącą");
        public static readonly string PodlaczDoIstniejacej = Wspolne.Napis("Podłącz do istniejącej");
    }
}
