/*
 * Writes the standard prepared table to a semicolon-separated text file. PobierzDane delegates to
 * PobierzWynikiStandard; ZapiszWyniki opens a StreamWriter on the path and passes
 * DaneStandardFK.spFKPrzygotujDane to WriteToStream, which writes a caption header and then each
 * row through WriteItem. Errors from opening or writing are shown in a message box and return
 * false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Kontrolki;
using Zestawienia;
using SQLDostep;

namespace ExportDoFK
{
    public class ExportFKXcel : ExportFKAbstrakcyjna
    {
        // flatten object() to be a string:  If null, turn to "", if DateTime, turn to Short String, else use .ToString():
        // then quote it if either quoteall is true, or it has characters that need to be quoted.
        private void WriteItem(TextWriter stream, Object item, bool quoteall)
        {
            string s = "";
            if (item != null)
            {
                // Decimal commas become dots, so 12,50 is written as 12.50; dates use the current
                // culture's short date.
                if (item is System.Decimal)
                    s = item.ToString().Replace(',', '.');
                else if (item is System.DateTime)
                    s = ((DateTime)item).ToShortDateString();
                else if(item is System.Int64)
                     s = System.Convert.ToInt64(item).ToString("f0");
                else if (item is System.String)
                    s = System.Convert.ToString(item);
                else
                    s = item.ToString().Trim();
            }
            // A value with a quote, comma, semicolon or line break is quoted and inner quotes
            // doubled, so a"b becomes "a""b".
            if (quoteall || s.IndexOfAny("\",;\n\r".ToCharArray()) > -1)
                stream.Write("\"" + s.Replace("\"", "\"\"") + "\"");
            else
                stream.Write(s);
            stream.Flush();
        }

        // core worker method
        public void WriteToStream(TextWriter stream, DataTable table, bool header, bool quoteall)
        {
            int i;
            if (header)
            {
                for (i = 0; i < table.Columns.Count; i++)
                {
                    WriteItem(stream, table.Columns[i].Caption, quoteall);
                    if (i < table.Columns.Count - 1)
                        stream.Write(';');
                    else
                        stream.Write('\n');
                }
            }
            foreach (DataRow row in table.Rows)
            {
                for (i = 0; i < table.Columns.Count; i++)
                {
                    WriteItem(stream, row[i], quoteall);

                    if (i < table.Columns.Count - 1)
                        stream.Write(';');
                    else
                        stream.Write('\n');
                }
            }
            stream.Flush();
            // The stream is closed here, so the caller cannot write to it afterwards.
            stream.Close();
        }

        public override bool PobierzDane(string Magazyny, string Kasy, string Dokumenty, string Daty, bool CzyWszystkie, string DodatkowyParametr)
        {
            return PobierzWynikiStandard(Magazyny, Kasy, Dokumenty, Daty, CzyWszystkie);
        }

        public override bool ZapiszWyniki(string Sciezka)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(Sciezka);
            }
            catch (Exception ex)
            {
                MBox.PokazKomunikatBledu(ex.Message);
                return false;
            }

            try
            {
                // Writes the header row and quotes only values that need it.
                WriteToStream(sw, DaneStandardFK.spFKPrzygotujDane, true, false);
            }
            catch (Exception ex2)
            {
                MBox.PokazKomunikatBledu(ex2.Message);
                return false;
            }
            return true;
        }
    }
}
