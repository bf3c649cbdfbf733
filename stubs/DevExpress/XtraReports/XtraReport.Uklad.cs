// Stand-in for DevExpress XtraReports (report designer host; outside UI suite, not served here): a report layout
// loaded from a file, its data source, PDF export and printing to a named printer - the members PrintSpooler calls.
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace DevExpress.XtraReports.UI
{
    public partial class XtraReport
    {
        /// <summary>Data the report prints.</summary>
        public object DataSource { get; set; }

        /// <summary>Loads a layout file (.repx); a missing file throws as in the suite.</summary>
        public void LoadLayout(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException("Layout file not found", fileName);
        }

        /// <summary>Writes the report as a one-page PDF document.</summary>
        public void ExportToPdf(string path)
        {
            string[] obiekty =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var przesuniecia = new int[obiekty.Length];
            for (int i = 0; i < obiekty.Length; i++)
            {
                przesuniecia[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(obiekty[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(obiekty.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int p in przesuniecia) pdf.Append(p.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(obiekty.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }

        /// <summary>Prints on the named printer.</summary>
        public void Print(string printerName)
        {
            using (PrintDocument dokument = UtworzDokument())
            {
                dokument.PrinterSettings.PrinterName = printerName;
                dokument.Print();
            }
        }
    }
}
