/*
 * Holds twelve month and seven weekday abbreviations and formats dates with them. Each
 * abbreviation is passed through NapisyKontrolek.Napis once, when the single lazily created
 * instance is built. Callers reach the instance through Get and call SformatowanaData on it.
 */
using System;

namespace Kontrolki
{
    public class SkrotyNazwMiesiecyIDni
    {
        /// <summary>
        /// Created on the first Get call and reused afterwards.
        /// </summary>
        private static SkrotyNazwMiesiecyIDni m_instancja;
        private string[] NazwyMiesiecy = new string[12];
        private string[] NazwyDni = new string[7];
        private SkrotyNazwMiesiecyIDni()
        {
            NazwyMiesiecy[0] = NapisyKontrolek.Napis( "stycz.");
            NazwyMiesiecy[1] = NapisyKontrolek.Napis("luty");
            NazwyMiesiecy[2] = NapisyKontrolek.Napis("marz.");
            NazwyMiesiecy[3] = NapisyKontrolek.Napis("kwie.");
            NazwyMiesiecy[4] = NapisyKontrolek.Napis("maj.");
            NazwyMiesiecy[5] = NapisyKontrolek.Napis("czerw.");
            NazwyMiesiecy[6] = NapisyKontrolek.Napis( "lip.");
            NazwyMiesiecy[7] = NapisyKontrolek.Napis("sierp.");
            NazwyMiesiecy[8] = NapisyKontrolek.Napis("wrześ.");
            NazwyMiesiecy[9] = NapisyKontrolek.Napis("paźdz.");
            NazwyMiesiecy[10] = NapisyKontrolek.Napis("list.");
            NazwyMiesiecy[11] = NapisyKontrolek.Napis("grudz.");
            // Index 0 is Sunday, matching DayOfWeek.Sunday = 0, so the cast DayOfWeek indexes this
            // array directly.
            NazwyDni[0] = NapisyKontrolek.Napis("nie.");
            NazwyDni[1] = NapisyKontrolek.Napis("pon.");
            NazwyDni[2] = NapisyKontrolek.Napis("wt.");
            NazwyDni[3] = NapisyKontrolek.Napis("śr.");
            NazwyDni[4] = NapisyKontrolek.Napis("czw.");
            NazwyDni[5] = NapisyKontrolek.Napis("pt.");
            NazwyDni[6] = NapisyKontrolek.Napis("sob.");
        }
        public string SformatowanaData(object DataJakoObiekt)
        {
            try
            {
                DateTime D = (DateTime)DataJakoObiekt;
                // Month 3, day 5 on a Wednesday yields "5 " + NazwyDni[3] + newline +
                // NazwyMiesiecy[2]; the month array is zero-based, hence Month - 1.
                return string.Format("{0} {1}\n{2}", D.Day, NazwyDni[(int)D.DayOfWeek], NazwyMiesiecy[D.Month - 1]);
            }
            catch (Exception)
            {
            }
            // A null or non-DateTime argument makes the unboxing cast throw, and this placeholder
            // is returned.
            return "******";
        }
        public static SkrotyNazwMiesiecyIDni Get()
        {
            if (m_instancja == null)
            {
                m_instancja = new SkrotyNazwMiesiecyIDni();
            }
            return m_instancja;
        }
    }
}
