using System;
using System.Windows.Forms;
using ExportDoFK;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 008 FK|JPK &lt;login&gt; &lt;hasło&gt;: jak zaplecze po starcie otwiera eksport do systemu FK (FrmExportFK)
    /// albo Jednolity Plik Kontrolny (FrmJednolityPlikKontrolny); okres, format i plik wybiera użytkownik. Potrzebuje
    /// zastępczego serwera SQL (stubs/SqlServer) i polecenia cmd ze stubs/WindowsCmd na PATH (kontrola licencji).
    /// </summary>
    public static class Przyklad008
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 3 || (args[0].ToUpper() != "FK" && args[0].ToUpper() != "JPK"))
            {
                Console.WriteLine("Przyklady.exe 008 FK|JPK <login> <hasło>");
                return 1;
            }
            int nWynik = Program.ZalogujZaplecze(args[1], args[2]);
            if (nWynik != 0)
            {
                return nWynik;
            }
            using (Form frmOkno = args[0].ToUpper() == "FK" ? (Form)new FrmExportFK() : new FrmJednolityPlikKontrolny())
            {
                frmOkno.ShowDialog();
            }
            return 0;
        }
    }
}
