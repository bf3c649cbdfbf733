using System;
using ModulRaportow;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 020 &lt;typ raportu&gt; &lt;login&gt; &lt;hasło&gt;: jak zaplecze po starcie otwiera okno raportów typu w lokalach
    /// (FrmRaportyDlaLokali). Potrzebuje zastępczego SQL Servera (stubs/SqlServer) z bazą S4HdbStart.
    /// </summary>
    public static class Przyklad020
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Przyklady.exe 020 <typ raportu> <login> <hasło>");
                return 1;
            }
            int nWynik = Program.ZalogujZaplecze(args[1], args[2]);
            if (nWynik != 0)
            {
                return nWynik;
            }
            using (FrmRaportyDlaLokali frmRaporty = new FrmRaportyDlaLokali(args[0]))
            {
                frmRaporty.ShowDialog();
            }
            return 0;
        }
    }
}
