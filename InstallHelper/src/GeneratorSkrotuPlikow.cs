/*
 * Builds a manifest of the files under a folder, searched recursively, as a DSPlikiAktualizacji
 * dataset with one row per file holding its relative path, a version and a checksum that is the
 * sum of the file's bytes. The two builders differ in which columns they fill and in how the
 * accepted-file list is compared, and each adds one summary row dated today.
 * GenerujSkrotyPlikowDoPliku runs the repeated-read builder over every file, drops the row of
 * StaleAktualizacji.PLIK_ROZRUCHOWY, writes the dataset as XML and reports failures as a
 * WynikGenerowaniaSkrotow value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.AccessControl;

namespace InstallHelper
{
    public static class GeneratorSkrotuPlikow
    {
        public const string PlikAktualizacji = "Aktualizacja.xml";

        public static DSPlikiAktualizacji GenerujWersjeLubSkrotyPlikow(string katalogPlikow, List<string> listaPlikowAkceptowalnych)
        {
            var pliki = Directory.GetFiles(katalogPlikow, "*.*", SearchOption.AllDirectories);
            if (pliki.Length == 0)
            {
                return null;
            }

            DSPlikiAktualizacji ds = new DSPlikiAktualizacji();

            foreach (var plik in pliki)
            {
                DSPlikiAktualizacji.PlikiRow wpis = ds.Pliki.NewPlikiRow();

                // Gives the path relative to the folder only when katalogPlikow has no trailing
                // separator (a backslash on Windows).
                wpis.SciezkaWzgledna = plik.Replace(katalogPlikow + Path.DirectorySeparatorChar, "");

                // Entries are compared with the lower-cased relative path, so only lower-case
                // entries can match; a null list accepts every file.
                if (listaPlikowAkceptowalnych != null && listaPlikowAkceptowalnych.Contains(wpis.SciezkaWzgledna.ToLower()) == false)
                {
                    continue;
                }

                wpis.Wersja = WersjaPliku.PobierzWersjePliku(plik);
                wpis.Hash = string.Empty;

                if (string.IsNullOrEmpty(wpis.Wersja) || wpis.Wersja == "1.0.0.0")
                {
                    wpis.Wersja = PobierzSkrotPliku(plik);
                }

                ds.Pliki.AddPlikiRow(wpis);
            }

            DSPlikiAktualizacji.DaneAktualizacjiRow d = ds.DaneAktualizacji.NewDaneAktualizacjiRow();
            d.DataGenerowaniaSkrotow = DateTime.Now.Date;
            d.Wersja = Application.ProductVersion;

            ds.DaneAktualizacji.AddDaneAktualizacjiRow(d);

            return ds;
        }

        public static DSPlikiAktualizacji GenerujSkrotyPlikow(string katalogPlikow, bool czyBardziej,List<string> listaPlikowAkceptowalnych)
        {
            var pliki = Directory.GetFiles(katalogPlikow, "*.*", SearchOption.AllDirectories);
            if (pliki.Length == 0)
            {
                return null;
            }
            string wersja = string.Empty;
            DSPlikiAktualizacji ds = new DSPlikiAktualizacji();
            foreach (var plik in pliki)
            {
                DSPlikiAktualizacji.PlikiRow wpis = ds.Pliki.NewPlikiRow();

                wpis.SciezkaWzgledna = plik.Replace(katalogPlikow + Path.DirectorySeparatorChar, "");

                if (listaPlikowAkceptowalnych != null && listaPlikowAkceptowalnych.Contains(wpis.SciezkaWzgledna)==false)
                {
                    continue;
                }
                wpis.Hash = czyBardziej ? PobierzSkrotPlikuBardziej(plik) : PobierzSkrotPliku(plik);
                wpis.Wersja = WersjaPliku.PobierzWersjePliku(plik);
                if (plik.ToLower ().Contains ("aplikacja.dll") )
                {
                    wersja = wpis.Wersja;
                }

                if (string.IsNullOrEmpty (wpis.Wersja) || wpis.Wersja == "1.0.0.0")
                {
                    wpis.Wersja = wpis.Hash;
                }
                ds.Pliki.AddPlikiRow(wpis);


            }

            {
                DSPlikiAktualizacji.DaneAktualizacjiRow d = ds.DaneAktualizacji.NewDaneAktualizacjiRow();
                d.DataGenerowaniaSkrotow = DateTime.Now.Date;
                d.Wersja = wersja;
                ds.DaneAktualizacji.AddDaneAktualizacjiRow(d);
            }

            return ds;
        }

        /// <summary>
        /// Generuje DataSet z plikami i ich 'skrótami'
        /// </summary>
        /// <param name="katalogPlikow">Katalog z plikami do aktualizacji programu S4H</param>
        /// <param name="plikWyjsciowy">Plik wyjściowy</param>        
        public static WynikGenerowaniaSkrotow GenerujSkrotyPlikowDoPliku(string katalogPlikow, string plikWyjsciowy)
        {
            // An access-denied error thrown while the files are listed and read gives a different
            // result from one thrown while the output folder or file is written; this flag tells
            // the two apart.
            bool czyUtworzonoPlik = false;

            try
            {
                // Directory.Exists is false for a null or empty path, so either case returns the
                // missing-folder result.
                if (!Directory.Exists(katalogPlikow) || string.IsNullOrEmpty(katalogPlikow))
                {
                    return WynikGenerowaniaSkrotow.BrakKataloguPlikow;
                }

                string plik = string.IsNullOrEmpty(plikWyjsciowy) ? Path.Combine(Application.StartupPath, PlikAktualizacji) : plikWyjsciowy;
                // Listed here only to report an empty folder as its own result; the builder lists
                // the folder again.
                var pliki = Directory.GetFiles(katalogPlikow, "*.*", SearchOption.AllDirectories);

                
                if (pliki.Length == 0)
                {
                    return WynikGenerowaniaSkrotow.KatalogNieZawieraPlikow;
                }

                DSPlikiAktualizacji ds = GenerujSkrotyPlikow(katalogPlikow, true, null);

                // Case-insensitive lookup lets the startup file's row be found whatever case its
                // path has on disk.
                ds.Pliki.CaseSensitive = false;
                var s4hRozruch = ds.Pliki.FindBySciezkaWzgledna(StaleAktualizacji.PLIK_ROZRUCHOWY);
                if (s4hRozruch != null)
                {
                    ds.Pliki.RemovePlikiRow(s4hRozruch);
                }

                czyUtworzonoPlik = true;
                string katalog = Path.GetDirectoryName(plik);
                // A bare file name has no folder part, so nothing is created and the XML goes to
                // the current directory.
                if (!string.IsNullOrEmpty(katalog) && !Directory.Exists(katalog))
                {
                    Directory.CreateDirectory(katalog);
                }
                ds.WriteXml(plik);
            }
            catch(Exception ex)
            {
                if (ex is UnauthorizedAccessException)
                {
                    return czyUtworzonoPlik ? WynikGenerowaniaSkrotow.NieMoznaUtowricPliku : WynikGenerowaniaSkrotow.NieMoznaNadpisacPlikuWyjsciowego;
                }
                else
                {
                    return WynikGenerowaniaSkrotow.NieznanyBlad;
                }
            }
            return WynikGenerowaniaSkrotow.Ok;
        }

        /// <summary>
        /// Oblicza skrót pliku: sumę bajtów pliku
        /// </summary>
        /// <param name="plik">Zawartość pliku</param>
        public static string PobierzSkrotPliku(byte[] plik)
        {
            if (plik == null || plik.Length == 0)
            {
                return string.Empty;
            }

            long ILOSC = 0;

            foreach (byte p in plik)
            {
                ILOSC = ILOSC + p;
            }

            return ILOSC.ToString();
        }

        private const int IloscPowtorzenLiczeniaSkrotu = 5;

        /// <summary>
        /// Computes the byte sum five times and returns the value seen most often, e.g. sums 100,
        /// 100, 101, 100, 101 give 100; only a strictly higher count replaces the choice, so a tie
        /// keeps the value met first. A file missing before a read gives an empty string.
        /// </summary>
        public static string PobierzSkrotPlikuBardziej(string plik)
        {
            if (!File.Exists(plik))
            {
                return string.Empty;
            }

            Dictionary<string, int> slownik = new Dictionary<string, int>();
            for (int i = IloscPowtorzenLiczeniaSkrotu;i>0; i--)
            {
                if (!File.Exists(plik))
                {
                    return string.Empty;
                }

                string skrot = PobierzSkrotPliku(plik);
                if (slownik.ContainsKey(skrot))
                {
                    slownik[skrot] = slownik[skrot] + 1;
                }
                else
                {
                    slownik.Add(skrot, 1);
                }
            }

            int max = 0;
            string wybranySkrot = string.Empty;
            foreach (var kv in slownik)
            {
                if (kv.Value > max)
                {
                    max = kv.Value;
                    wybranySkrot = kv.Key; 
                }
            }

            return wybranySkrot;
        }

        /// <summary>
        /// Skrót pliku: suma bajtów pliku
        /// </summary>
        /// <param name="plik">Scieżka bezwzględna do pliku</param>
        public static string PobierzSkrotPliku(string plik)
        {
            byte[] fileData = File.ReadAllBytes(plik);

            return PobierzSkrotPliku(fileData);
        }        
    }

}
