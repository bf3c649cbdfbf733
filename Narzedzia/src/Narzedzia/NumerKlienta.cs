/*
 * Holds a customer number together with notes, a city and an address, set through the constructor
 * into public mutable fields.
 */
namespace Narzedzia
{
    public class NumerKlienta
    {
        public int Numer = 0;
        public string Uwagi = string.Empty;
        public string Miasto = string.Empty;
        public string Adres = string.Empty;

        public NumerKlienta(int p_Numer, string p_Uwagi, string p_Miasto, string p_Adres)
        {
            this.Numer = p_Numer; this.Uwagi = p_Uwagi; this.Miasto = p_Miasto; this.Adres = p_Adres;
        }
    }
}
