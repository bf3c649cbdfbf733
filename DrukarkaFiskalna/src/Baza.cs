/*
 * Persistent queue of printer commands, one JSON file per command in a subfolder of the
 * application data folder. On first use Wczytaj reads the folder into a key-sorted cache of raw
 * JSON. Dodaj, Zmien and Usun write the file first and then the cache. ListaRozkazow deserializes
 * fresh objects on every call, so editing a returned command changes nothing until Zmien. Every
 * public member takes the same lock, so one thread at a time touches files and cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Narzedzia;
using Newtonsoft.Json;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Lokalna baza rozkazów drukarek: kolejka czekających rozkazów, zapisana w katalogu danych
    /// aplikacji (plik JSON na rozkaz), więc przeżywa restart programu. Klucz rozkazu (RozkazDF.ID)
    /// nadaje Dodaj; kolejne klucze rosną także między uruchomieniami.
    /// </summary>
    public class Baza
    {
        #region Pola
        /// <summary>
        /// The single shared instance is created eagerly when the type is first used.
        /// </summary>
        private static readonly Baza m_Singleton = new Baza();
        /// <summary>
        /// Every member that reads or writes m_Rozkazy or the files locks on this object.
        /// </summary>
        private readonly object m_Blokada = new object();
        //rozkazy w postaci zapisanej (JSON) wg klucza
        private SortedList<long, string> m_Rozkazy = null;
        /// <summary>
        /// Highest key seen so far, from file names in Wczytaj or from Dodaj. Keys never repeat
        /// within one run.
        /// </summary>
        private long m_lOstatniKlucz = 0;
        private string m_strKatalog = string.Empty;
        private string m_strOstatniBlad = string.Empty;
        #endregion

        #region Właściwości
        public static Baza Singleton
        {
            get { return m_Singleton; }
        }

        public string OstatniBlad
        {
            get { return m_strOstatniBlad; }
        }

        /// <summary>
        /// The path is built and the folder created on first access. CreateDirectory does nothing
        /// when the folder already exists.
        /// </summary>
        private string Katalog
        {
            get
            {
                if (m_strKatalog.Length == 0)
                {
                    m_strKatalog = Path.Combine(Katalogi.DaneAplikacji, "DrukarkaFiskalnaRozkazy");
                    Directory.CreateDirectory(m_strKatalog);
                }
                return m_strKatalog;
            }
        }
        #endregion

        #region Metody
        /// <summary>
        /// Rozkazy czekające w kolejce, wg klucza; CzyBlad, gdy któregoś nie dało się odczytać
        /// (pozostałe są zwracane)
        /// </summary>
        public List<RozkazDF> ListaRozkazow(out bool CzyBlad)
        {
            CzyBlad = false;
            List<RozkazDF> Lista = new List<RozkazDF>();
            lock (m_Blokada)
            {
                // When loading fails, the caller gets an empty list and CzyBlad = true. The reason
                // is in OstatniBlad.
                if (!Wczytaj())
                {
                    CzyBlad = true;
                    return Lista;
                }
                foreach (KeyValuePair<long, string> Wpis in m_Rozkazy)
                {
                    try
                    {
                        // The key from the file name overrides any ID stored in the JSON. A
                        // command that fails to deserialize is left out, but the loop goes on.
                        RozkazDF Rozkaz = JsonConvert.DeserializeObject<RozkazDF>(Wpis.Value);
                        Rozkaz.ID = Wpis.Key;
                        Lista.Add(Rozkaz);
                    }
                    catch (Exception ex)
                    {
                        CzyBlad = true;
                        m_strOstatniBlad = "Rozkaz " + Wpis.Key.ToString() + ": " + ex.Message;
                    }
                }
            }
            return Lista;
        }

        /// <summary>
        /// Dodaje rozkaz z nowym kluczem (wpisanym też do Rozkaz.ID)
        /// </summary>
        public bool Dodaj(RozkazDF Rozkaz, out long ID)
        {
            ID = 0;
            lock (m_Blokada)
            {
                if (!Wczytaj()) return false;
                // The key is at least the current time in milliseconds and always above the last
                // key. Example: last 1000 and now 900 gives 1001; last 1000 and now 5000 gives
                // 5000.
                long Klucz = Math.Max(m_lOstatniKlucz + 1, DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond);
                Rozkaz.ID = Klucz;
                // On a failed write, Rozkaz.ID already holds the new key, but m_lOstatniKlucz and
                // the out ID are not advanced.
                if (!Zapisz(Klucz, Rozkaz)) return false;
                m_lOstatniKlucz = Klucz;
                ID = Klucz;
                return true;
            }
        }

        /// <summary>
        /// Zapisuje zmieniony rozkaz (liczba prób, wynik); false, gdy go już nie ma
        /// </summary>
        public bool Zmien(RozkazDF Rozkaz)
        {
            lock (m_Blokada)
            {
                // Zmien only rewrites commands already in the queue; it never creates a new one.
                if (!Wczytaj() || !m_Rozkazy.ContainsKey(Rozkaz.ID)) return false;
                return Zapisz(Rozkaz.ID, Rozkaz);
            }
        }

        /// <summary>
        /// Usuwa rozkaz z kolejki; true także, gdy go już nie było
        /// </summary>
        public bool Usun(RozkazDF Rozkaz)
        {
            lock (m_Blokada)
            {
                if (!Wczytaj()) return false;
                try
                {
                    // File.Delete does not throw for a missing file, so a command already gone
                    // still counts as removed.
                    File.Delete(NazwaPliku(Rozkaz.ID));
                }
                catch (Exception ex)
                {
                    m_strOstatniBlad = ex.Message;
                    return false;
                }
                // The cache entry is dropped only after the file is gone, so a failed delete
                // leaves both in place.
                m_Rozkazy.Remove(Rozkaz.ID);
                return true;
            }
        }

        public bool CzyJest(long ID)
        {
            lock (m_Blokada)
            {
                return Wczytaj() && m_Rozkazy.ContainsKey(ID);
            }
        }

        /// <summary>
        /// Read errors are ignored here; only the commands that could be read are searched.
        /// </summary>
        public bool CzyJestRozkazTypu(EnumRodzajOperacji RodzajRozkazu)
        {
            bool CzyBlad;
            return ListaRozkazow(out CzyBlad).Any(R => R.Rozkaz == RodzajRozkazu);
        }

        /// <summary>
        /// Czy czeka paragon tego samego dokumentu (PFN, DFN, rachunek) z tymi samymi linijkami
        /// </summary>
        public bool CzyJestIdentycznyParagon(RozkazDF Paragon)
        {
            bool CzyBlad;
            // A receipt is a duplicate only when kind, all three document IDs and every line
            // match.
            return ListaRozkazow(out CzyBlad).Any(R => R.Rozkaz == EnumRodzajOperacji.Paragon
                && R.PFNID == Paragon.PFNID && R.DFNID == Paragon.DFNID && R.DSRID == Paragon.DSRID
                && CzyTeSameLinijki(R.Linijki, Paragon.Linijki));
        }

        private static bool CzyTeSameLinijki(List<RozkazDFLinijka> Pierwsze, List<RozkazDFLinijka> Drugie)
        {
            // Lines are compared pairwise in order, so the same lines in another order count as
            // different.
            if (Pierwsze.Count != Drugie.Count) return false;
            for (int i = 0; i < Pierwsze.Count; i++)
            {
                RozkazDFLinijka A = Pierwsze[i];
                RozkazDFLinijka B = Drugie[i];
                if (A.NazwaTowaru != B.NazwaTowaru || A.NazwaTowaruBezNormalizacji != B.NazwaTowaruBezNormalizacji
                    || A.Ilosc != B.Ilosc || A.CenaBrutto != B.CenaBrutto || A.CenaPodstawowa != B.CenaPodstawowa
                    || A.StawkaVAT != B.StawkaVAT || A.NumerDF != B.NumerDF || A.CzyOpakowanieZwrotne != B.CzyOpakowanieZwrotne)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Wczytuje katalog kolejki przy pierwszym użyciu; uszkodzony plik jest pomijany
        /// </summary>
        private bool Wczytaj()
        {
            // The folder is read only once; files added later by other processes are not seen
            // until restart.
            if (m_Rozkazy != null) return true;
            try
            {
                SortedList<long, string> Rozkazy = new SortedList<long, string>();
                foreach (string Plik in Directory.GetFiles(Katalog, "*.json"))
                {
                    long Klucz;
                    // Only files whose name parses as a long are loaded; others are skipped. Any
                    // read error fails the whole load and leaves m_Rozkazy null, so the next call
                    // tries again.
                    if (!long.TryParse(Path.GetFileNameWithoutExtension(Plik), out Klucz)) continue;
                    Rozkazy[Klucz] = File.ReadAllText(Plik);
                    m_lOstatniKlucz = Math.Max(m_lOstatniKlucz, Klucz);
                }
                m_Rozkazy = Rozkazy;
                return true;
            }
            catch (Exception ex)
            {
                m_strOstatniBlad = ex.Message;
                return false;
            }
        }

        private bool Zapisz(long Klucz, RozkazDF Rozkaz)
        {
            try
            {
                string Tresc = JsonConvert.SerializeObject(Rozkaz);
                string Plik = NazwaPliku(Klucz);
                string PlikTymczasowy = Plik + ".tmp";
                // The full text goes to a .tmp file first and is moved into place afterwards, so
                // the .json file is never seen half-written.
                File.WriteAllText(PlikTymczasowy, Tresc);
                if (File.Exists(Plik)) File.Delete(Plik);
                File.Move(PlikTymczasowy, Plik);
                // The cache is updated only after the file move succeeds.
                m_Rozkazy[Klucz] = Tresc;
                return true;
            }
            catch (Exception ex)
            {
                m_strOstatniBlad = ex.Message;
                return false;
            }
        }

        private string NazwaPliku(long Klucz)
        {
            // D19 pads the key with zeros to 19 digits, so 42 becomes 0000000000000000042.json.
            // Name order then matches key order, and Wczytaj parses the name back.
            return Path.Combine(Katalog, Klucz.ToString("D19") + ".json");
        }
        #endregion
    }
}
