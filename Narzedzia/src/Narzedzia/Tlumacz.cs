/*
 * Exposes the static Napisy.Napis lookup through the INapisyKontrolek interface by forwarding each
 * string to it.
 */
using Kontrolki;

namespace Narzedzia
{
    public class Tlumacz : INapisyKontrolek
    {
        public Tlumacz()
        {
        }

        public string Napis(string napis)
        {
            return Napisy.Napis(napis);
        }
    }
}
