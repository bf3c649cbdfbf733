/*
 * Four public name strings, each starting empty rather than null.
 */
using System;

namespace Kontrolki
{
    public class DaneOpisOLAP
    {
        public String NazwaWiersza = "";
        public String NazwaKolumny1 = "";
        public String NazwaKolumny2 = "";
        public String NazwaDanych = "";
    }

}
