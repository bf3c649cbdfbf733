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

        /// <summary>
        /// ISAKStub.exe &lt;server&gt; &lt;sa password&gt; &lt;terminal&gt; &lt;terminal password&gt; &lt;card&gt; &lt;user&gt; &lt;points&gt;: the database ISAK
        /// with one club, premises, the terminal and one user's card holding the points.
        /// </summary>
        public static void Main(string[] args)
        {
            string strPolaczenie = Utworz("Data Source=" + args[0] + ";User ID=sa;Password=" + args[1], "ISAK");
            using (SqlConnection sql = new SqlConnection(strPolaczenie))
            using (SqlCommand komenda = new SqlCommand(@"insert into SYS_Systemy (SYS_ID, SYS_Nazwa, SYS_CzySaldaPunktowe) values (1, 'Klub', 1)
                insert into LOK_Lokale (LOK_ID, LOK_SYSID, LOK_Nazwa, LOK_UmowaWaznaDoDnia) values (1, 1, 'Lokal', dateadd(year, 1, getdate()))
                insert into TER_Terminale (TER_ID, TER_LOKID, TER_Haslo) values (@TER_ID, 1, @TER_Haslo)
                insert into UZY_Uzytkownicy (UZY_ID, UZY_SYSID, UZY_Kod, UZY_Karta, UZY_DataWaznosciOd, UZY_DataWaznosciDo)
                    values (1, 1, @UZY_Kod, @UZY_Karta, getdate(), dateadd(year, 1, getdate()))
                insert into SPU_SaldaPunktowe (SPU_UZYID, SPU_Saldo) values (1, @SPU_Saldo)", sql))
            {
                komenda.Parameters.AddWithValue("@TER_ID", int.Parse(args[2]));
                komenda.Parameters.AddWithValue("@TER_Haslo", WebApiISAK.Md5(args[3]));
                komenda.Parameters.AddWithValue("@UZY_Karta", args[4]);
                komenda.Parameters.AddWithValue("@UZY_Kod", args[5]);
                komenda.Parameters.AddWithValue("@SPU_Saldo", decimal.Parse(args[6], System.Globalization.CultureInfo.InvariantCulture));
                sql.Open();
                komenda.ExecuteNonQuery();
            }
            Console.WriteLine(args[0] + ".ISAK");
        }
    }
}
