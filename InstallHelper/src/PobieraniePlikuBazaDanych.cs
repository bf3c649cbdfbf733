/*
 * Reads a file's stored content from the database by name, retrying on exceptions up to
 * StaleAktualizacji.ILOSC_PROB_POBIERANIA_PLIKU times; Konfiguruj takes no settings.
 */
using System;
using System.Data.SqlClient;

namespace InstallHelper
{
    public class PobieraniePlikuBazaDanych : IPobieraniePliku
    {
        public void Konfiguruj(object konfiguracja)
        {
        }
      
        public byte[] PobierzPlik(string nazwaPliku)
        {
            int proboPobrania = 0;
            Exception lastException = null;
            while (proboPobrania < StaleAktualizacji.ILOSC_PROB_POBIERANIA_PLIKU)
            {
                try
                {
                    System.Data.DataSet dsEditPliki = SqlKomendyInstallHelper.PobierzPlik(nazwaPliku);
                    // A query that finds no row is an answer, not a failure: it returns null at
                    // once without another attempt.
                    if (dsEditPliki == null || dsEditPliki.Tables.Count == 0 || dsEditPliki.Tables[0].Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        return ((byte[])dsEditPliki.Tables[0].Rows[0]["PLK_Tresc"]);
                    }
                }
                catch(Exception exc)
                {
                    lastException = exc;
                }
                proboPobrania++;
            }

            // Reached only when every attempt threw; the last exception is kept as the inner one.
            throw new BladPobieraniaPlikuException(nazwaPliku, lastException);
        }
    }
}
