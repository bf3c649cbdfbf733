using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Simplified text export. Data comes from the shared simplified query in
    /// PobierzWynikiUproszczone and is written as semicolon-separated lines.
    /// </summary>
    public class ExportFKVTECH : ExportFKAbstrakcyjna
    {
        /// <summary>
        /// Pobieranie danych
        /// </summary>
        /// <returns>Wartość, która informuje czy udało się pobrać dane</returns>
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiUproszczone(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        /// <summary>
        /// Zapisuje dane w pliku
        /// </summary>
        /// <param name="Sciezka">Ścieżka pliku docelowego</param>
        /// <returns>Informacja czy udało się zapisać dane</returns>
        public override bool ZapiszWyniki(string Sciezka)
        {
            // When there are no rows, no file is created or overwritten, yet the method still
            // reports success.
            if (DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows.Count > 0)
            {
                StreamWriter sw;
                // próba utworzenia pliku
                try
                {
                    // Creates or truncates the file. StreamWriter without an encoding argument
                    // writes UTF-8.
                    sw = new StreamWriter(Sciezka);
                }
                catch (Exception E)
                {
                    Kontrolki.MBox.PokazKomunikatBledu(E.Message);
                    // Returning false only when the file cannot be opened. Errors that occur
                    // later, while writing rows, are not caught here.
                    return false;
                }

                // zapisanie nagłówków
                for (int i = 0; i < DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Columns.Count; i++)
                {
                    // nagłówek kolumny
                    sw.Write(DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Columns[i].ColumnName + ";");
                }
                // zapisanie danych
                sw.WriteLine("");
                // Every field, the last included, is followed by ';', so each line, header
                // included, ends with a separator. Values are not quoted, so a ';' inside a value
                // shifts the columns.
                foreach (DSExportFKUproszczony.spFKPrzygotujDaneUproszczoneRow wiersz in DaneUproszczoneFK.spFKPrzygotujDaneUproszczone.Rows)
                {
                    // zapisanie kolumn wiersza
                    for (int i = 0; i < wiersz.ItemArray.Length; i++)
                    {
                        // Null and DBNull cells go through WalkaZNullami so they turn into text
                        // rather than failing the write.
                        sw.Write(WalkaZNullami.UniwersalnyString(wiersz.ItemArray[i]) + ";");
                    }
                    // koniec wiersza
                    sw.WriteLine("");
                }
                // Closing flushes the buffered text. If an exception is thrown before this point,
                // the file can be left incomplete and open.
                sw.Close();
            }
            return true;
        }
    }
}
