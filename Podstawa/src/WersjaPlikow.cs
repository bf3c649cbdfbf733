using System;
using System.Collections.Generic;
using System.Data;
using InstallHelper;

namespace Podstawa
{
    /// <summary>
    /// Porównanie wersji plików aplikacji na stanowisku z wersjami plików w bazie (PLK_Pliki).
    /// </summary>
    public static class WersjaPlikow
    {
        /// <summary>
        /// True when a file queued for download has a higher version in the application folder than in the
        /// database: the station then runs a newer release than the database holds. Files compared by
        /// checksum (no version number on either side) never count.
        /// </summary>
        /// <param name="p_dsPlikiAplikacji">Pliki katalogu aplikacji (GeneratorSkrotuPlikow).</param>
        /// <param name="p_dsPlikiBazy">Pliki w bazie: PLK_Nazwa, PLK_Wersja.</param>
        /// <param name="p_lstPlikiDoPobrania">Nazwy plików, które różnią się od bazy.</param>
        public static bool CzyAplikacjaMaNowszePlikiNizBaza(DSPlikiAktualizacji p_dsPlikiAplikacji, DataSet p_dsPlikiBazy, List<string> p_lstPlikiDoPobrania)
        {
            if (p_dsPlikiAplikacji == null || p_dsPlikiBazy == null || p_dsPlikiBazy.Tables.Count == 0 || p_lstPlikiDoPobrania == null)
            {
                return false;
            }

            foreach (DataRow rowPlikBazy in p_dsPlikiBazy.Tables[0].Rows)
            {
                string nazwa = Convert.ToString(rowPlikBazy["PLK_Nazwa"]);
                if (!p_lstPlikiDoPobrania.Contains(nazwa))
                {
                    continue;
                }
                DSPlikiAktualizacji.PlikiRow rowPlikAplikacji = p_dsPlikiAplikacji.Pliki.FindBySciezkaWzgledna(nazwa);
                if (rowPlikAplikacji != null && PorownajWersje(rowPlikAplikacji.Wersja, Convert.ToString(rowPlikBazy["PLK_Wersja"])) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares two version numbers (e.g. 1.2.10.0 and 1.2.9.0) part by part: above 0 when the first is
        /// higher, below 0 when lower. A value that is not a version number (a checksum, an empty text)
        /// compares as equal to anything: 0.
        /// </summary>
        public static int PorownajWersje(string p_strWersja1, string p_strWersja2)
        {
            Version wersja1;
            Version wersja2;
            if (!Version.TryParse((p_strWersja1 ?? string.Empty).Trim(), out wersja1) || !Version.TryParse((p_strWersja2 ?? string.Empty).Trim(), out wersja2))
            {
                return 0;
            }
            return wersja1.CompareTo(wersja2);
        }
    }
}
