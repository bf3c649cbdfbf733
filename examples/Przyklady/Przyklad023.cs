/*
 * Runs one card sale on the PAX terminal through an ePOS object and prints what the terminal
 * returns. PAX_Initialisation must succeed first, and its status and variables 10, 11 and 24 are
 * printed before the sale. Exit code 1 means too few arguments, 2 a failed initialisation or sale,
 * and 0 a completed sale.
 */
using System;
using IXVOTEC.IXVOTEC;

namespace Przyklady
{
    /// <summary>
    /// Przyklady.exe 023 &lt;kwota&gt; &lt;numer faktury&gt;: sprzedaż kartą na terminalu PAX przez IXVOTEC (ePOS) i jej odpowiedź.
    /// Potrzebuje terminala stubs/PaxTerminal, którego port użytkownik podał w ustawieniach ePOSDLL.Ini/SYSTEM/Port.
    /// </summary>
    public static class Przyklad023
    {
        public static int Uruchom(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Przyklady.exe 023 <kwota> <numer faktury>");
                return 1;
            }
            ePOS terminal = new ePOS();
            bool bZainicjowano = terminal.PAX_Initialisation();
            Console.WriteLine("Inicjalizacja: " + bZainicjowano + ", kod " + terminal.GetVariable(10) + ", " + terminal.GetVariable(11)
                + ", TID " + terminal.GetVariable(24));
            if (!bZainicjowano)
            {
                return 2;
            }
            // The arguments go in crossed: args[1], the invoice number, goes into variable 1 and
            // args[0], the amount, into variable 2. Both are set before PAX_Sale is called.
            terminal.SetVariable(1, args[1]);
            terminal.SetVariable(2, args[0]);
            bool bSprzedano = terminal.PAX_Sale();
            Console.WriteLine("Sprzedaż: " + bSprzedano + ", kod " + terminal.GetVariable(10) + ", " + terminal.GetVariable(11));
            Console.WriteLine("Faktura " + terminal.GetVariable(1) + ", kwota " + terminal.GetVariable(2) + ", autoryzacja " + terminal.GetVariable(12)
                + ", RRN " + terminal.GetVariable(23) + ", TID " + terminal.GetVariable(24));
            return bSprzedano ? 0 : 2;
        }
    }
}
