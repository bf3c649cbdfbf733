using System.Text;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik wysyłający numer karty tekstem (ASCII) po porcie szeregowym lub wirtualnym COM:
    /// zwraca znaki drukowalne odczytu, bez znaków ramki (STX, ETX, CR, LF).
    /// </summary>
    public abstract class CzytnikRSTekstowy : CzytnikRSAbstrakcyjny
    {
        public override string OdczytajCzytnik()
        {
            byte[] Odczyt = OdbierzRS();
            if (Odczyt == null || Odczyt.Length == 0) return string.Empty;
            ZalogujOdczyt(Odczyt);
            StringBuilder Wynik = new StringBuilder();
            foreach (byte Znak in Odczyt)
            {
                if (Znak > 0x20 && Znak < 0x7F) Wynik.Append((char)Znak);
            }
            return Wynik.ToString();
        }
    }
}
