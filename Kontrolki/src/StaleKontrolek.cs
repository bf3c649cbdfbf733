namespace Kontrolki
{
    /// <summary>
    /// Stałe wspólne dla kontrolek: liczba cyfr po przecinku w kwotach (2 lub 3, ustawiana przy
    /// odczycie konfiguracji) i maski kwot, które się z niej biorą.
    /// </summary>
    public static class StaleKontrolek
    {
        public static byte IloscCyfrDziesietnychDlaKwot = 2;

        /// <summary>
        /// Format wyświetlania kwoty, np. "{0:N2}".
        /// </summary>
        public static string MaskaDlaKwot
        {
            get { return "{0:N" + IloscCyfrDziesietnychDlaKwot + "}"; }
        }

        /// <summary>
        /// Maska numeryczna edycji kwoty, np. "n2".
        /// </summary>
        public static string MaskaDlaKwotSkrocona
        {
            get { return "n" + IloscCyfrDziesietnychDlaKwot; }
        }
    }
}
