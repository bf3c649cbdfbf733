using System;
using System.Linq;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe &lt;numer części&gt; &lt;argumenty&gt;: uruchamia przykład części, która jest biblioteką programu spoza
    /// tego drzewa; przykład robi to, co zrobiłby jej program wywołujący.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string[] tab_strArgumenty = args.Skip(1).ToArray();
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                case "003": return Przyklad003.Uruchom(tab_strArgumenty);
                case "007": return Przyklad007.Uruchom(tab_strArgumenty);
                case "008": return Przyklad008.Uruchom(tab_strArgumenty);
                case "013": return Przyklad013.Uruchom(tab_strArgumenty);
                case "014": return Przyklad014.Uruchom(tab_strArgumenty);
                case "016": return Przyklad016.Uruchom(tab_strArgumenty);
                case "020": return Przyklad020.Uruchom(tab_strArgumenty);
                case "023": return Przyklad023.Uruchom(tab_strArgumenty);
                case "031": return Przyklad031.Uruchom(tab_strArgumenty);
                case "033": return Przyklad033.Uruchom(tab_strArgumenty);
                case "035": return Przyklad035.Uruchom(tab_strArgumenty);
                default:
                    Console.WriteLine("Przyklady.exe <003|007|008|013|014|016|020|023|031|033|035> <argumenty>");
                    return 1;
            }
        }
    }
}
