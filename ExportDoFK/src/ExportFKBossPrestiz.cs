/*
 * Writes the DaneStandardFK.spFKPrzygotujDane table to a semicolon-separated text file.
 * PobierzDane hands its filters to the base class's standard retrieval and ignores
 * DodatkowyParametr. ZapiszWyniki then writes a header line of column names, followed by one line
 * per row.
 */
using System;
using Narzedzia;
using Kontrolki;
using System.IO;
using System.Windows.Forms;

namespace ExportDoFK
{
    public class ExportFKBossPrestiz : ExportFKAbstrakcyjna
    {
        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            // An empty table creates no file, yet the method still reports success.
            if(DaneStandardFK.spFKPrzygotujDane.Rows.Count > 0)
            {
                StreamWriter SR;
                try
                {
                    SR = new StreamWriter(Sciezka);
                }
                catch (Exception ex)
                {
                    // If the file cannot be opened, the error is shown and false is returned
                    // before anything is written.
                    MBox.PokazKomunikatBledu(ex.Message);
                    return false;
                }
                
                for (int i = 0; i < DaneStandardFK.spFKPrzygotujDane.Columns.Count; i++)
                {
                    // Every name, including the last, gets a trailing ';', so each line ends with
                    // the separator.
                    SR.Write(DaneStandardFK.spFKPrzygotujDane.Columns[i].ColumnName + ";");
                }
                SR.WriteLine("");
                foreach (DSExportFK.spFKPrzygotujDaneRow dr in DaneStandardFK.spFKPrzygotujDane.Rows)
                {
                    for (int i = 0; i < dr.ItemArray.Length; i++)
                    {
                        // ItemArray follows column order, so values line up with the header.
                        SR.Write(WalkaZNullami.UniwersalnyString(dr.ItemArray[i]) + ";");
                    }
                    SR.WriteLine("");
                }

                SR.Close();
            }
            return true;
        }
    }
}
