/*
 * Exports the built-in reports and the file rows of PLK_PLRID 1, 2 and 6 that carry a version from
 * the database into one DSRaporty XML file, together with a row holding this application's product
 * version.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Data;


namespace InstallHelper
{
    public class PobieraniePlikow
    {
        /// <summary>
        /// Funkcja rozpakowuje wylacznie pliki ktore sa obslugiwane przez S4H : )
        /// </summary>
        /// <param name="opisBazyDanych"></param>
        /// <param name="plikWyjsciowy"></param>
        public void PobierzRaporty(OpisBazyDanych opisBazyDanych, string plikWyjsciowy)
        {
            // A missing connection string stops the export with a translated message before any
            // query runs.
            string connectionString = opisBazyDanych.PobierzConnectionString();

            if (string.IsNullOrEmpty(connectionString))
            {
                throw new Exception(Wspolne.Napis("Brak prawidłowej konfiguracji connection string do bazy danych"));
            }

            DSRaporty ds = new DSRaporty();

            // Each query opens its own connection, which the using block closes before the next
            // one starts.
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                string query = "select * from RAD_RaportyDevEx where RAD_CzyWbudowany = 1";
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // The reader's rows are loaded into the typed reports table of the dataset.
                    ds.RAD_RaportyDevEx.Load(reader);
                }
            }

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                string query = "SELECT * FROM PLK_Pliki where (PLK_PLRID = 1 OR PLK_PLRID = 2 OR PLK_PLRID = 6) and len(PLK_Wersja) > 0";
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    ds.PLK_Pliki.Load(reader);
                }
            }

            string wersja = Application.ProductVersion;
            ds.Wersja.AddWersjaRow(wersja);

            string projektSciezki = plikWyjsciowy;
            // A relative output path is resolved against the application's startup folder, not the
            // current directory; a rooted path is used as given.
            if (!System.IO.Path.IsPathRooted(projektSciezki))
            {
                projektSciezki = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, projektSciezki);
            }

            ds.WriteXml(projektSciezki);
        }
    }
}
