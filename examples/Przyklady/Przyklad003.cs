/*
 * Sets up a phone exchange from a command-line address and optional password, reads its calls,
 * then prints the stored call rows. One SqlPolaczenie is shared between the exchange and the final
 * query. Every failure path returns 1.
 */
using System;
using System.Data;
using Centralki;
using Narzedzia;
using SQLDostep;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 003 &lt;ip:port&gt; [hasło]: ustawia centralę Slican pod podanym adresem (stand-in stubs/Slican),
    /// odczytuje jej rozmowy do bazy z pliku połączenia programu i wypisuje rozmowy zapisane w ROT_RozmowyTelefoniczne.
    /// </summary>
    public static class Przyklad003
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Przyklady.exe 003 <ip:port> [hasło]");
                return 1;
            }
            if (!KonfiguracjaPolaczenia.CzytajKonfiguracje())
            {
                return 1;
            }

            // The exchange receives this connection in Ustaw, and the same connection is used for
            // the query below, so both work against one database.
            SqlPolaczenie sqlPolaczenie = new SqlPolaczenie();
            CentralaAbstrakcyjna centrala = new CentralaSlicanEthernet();
            try
            {
                // When only the address is given, an empty password is passed.
                centrala.Ustaw(args[0], args.Length > 1 ? args[1] : string.Empty, sqlPolaczenie);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            bool bWynik = centrala.OdczytajRozmowy();
            // Zakoncz runs whether or not reading succeeded, and the listing still prints after a
            // failed read.
            centrala.Zakoncz();
            Console.WriteLine("OdczytajRozmowy: " + bWynik);

            DataSet dsRozmowy = SqlExec.PobierzDataSet(sqlPolaczenie, "select ROT_NumerDzwoniacy, ROT_NumerWybierany, ROT_RozpoczecieRozmowy, ROT_KoniecRozmowy, "
                + "ROT_IloscImpulsow, ROT_Koszt from ROT_RozmowyTelefoniczne order by ROT_RozpoczecieRozmowy");
            foreach (DataRow wiersz in dsRozmowy.Tables[0].Rows)
            {
                // The six format slots take ItemArray values by position, so any change to the
                // select list must keep columns 0 to 5 in this order.
                Console.WriteLine("{0} -> {1}  {2:yyyy-MM-dd HH:mm:ss} - {3:HH:mm:ss}  impulsy {4}  koszt {5:0.00}", wiersz.ItemArray);
            }
            return bWynik ? 0 : 1;
        }
    }
}
