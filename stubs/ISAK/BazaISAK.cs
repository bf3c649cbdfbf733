// Stand-in for the ISAK loyalty card server's database: made on a SQL Server (here the stand-in of
// stubs/SqlServer) with plain SqlClient from the script ISAK.sql, run batch by batch.
using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace ISAK
{
    public static class BazaISAK
    {
        /// <summary>
        /// Creates the database p_strBaza on the server of the connection string (logged in to master) and
        /// runs the script in it. Returns the connection string of the new database.
        /// </summary>
        public static string Utworz(string p_strPolaczenieSerwera, string p_strBaza)
        {
            SqlConnectionStringBuilder polaczenie = new SqlConnectionStringBuilder(p_strPolaczenieSerwera) { InitialCatalog = "master" };
            using (SqlConnection sql = new SqlConnection(polaczenie.ConnectionString))
            {
                sql.Open();
                using (SqlCommand komenda = new SqlCommand("CREATE DATABASE [" + p_strBaza.Replace("]", "]]") + "]", sql))
                    komenda.ExecuteNonQuery();
            }

            polaczenie.InitialCatalog = p_strBaza;
            string strSkrypt;
            using (Stream strumien = typeof(BazaISAK).Assembly.GetManifestResourceStream("ISAK.sql"))
            using (StreamReader czytnik = new StreamReader(strumien))
                strSkrypt = czytnik.ReadToEnd();

            using (SqlConnection sql = new SqlConnection(polaczenie.ConnectionString))
            {
                sql.Open();
                foreach (string strPaczka in Regex.Split(strSkrypt, @"^\s*GO\s*$", RegexOptions.Multiline))
                {
                    if (strPaczka.Trim().Length == 0)
                        continue;
                    using (SqlCommand komenda = new SqlCommand(strPaczka, sql))
                        komenda.ExecuteNonQuery();
                }
            }
            return polaczenie.ConnectionString;
        }
    }
}
