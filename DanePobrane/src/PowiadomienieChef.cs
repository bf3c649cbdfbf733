/*
 * Holds a notification's description and body text, and trims surrounding whitespace from
 * constructor arguments.
 */
using System;

namespace DanePobrane
{
    public class PowiadomienieChef
    {
        public string Opis = string.Empty;
        public string Tresc = string.Empty;

        public PowiadomienieChef()
        {
        }
        public PowiadomienieChef(string p_Opis, string p_Tresc)
        {
            // Both arguments must be non-null because Trim is called on them.
            Opis = p_Opis.Trim();
            Tresc = p_Tresc.Trim();
        }
        public PowiadomienieChef(string p_Tresc)
        {
            Opis = string.Empty;
            Tresc = p_Tresc.Trim();
        }
    }
}
