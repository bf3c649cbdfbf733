/*
 * Reads key=value arguments into the public fields of a FrmOkno, then calls Start, which shows the
 * dialog and writes the result file. All parsing must finish before Start, because the form's Load
 * handler checks these fields and starts the transaction.
 */
using System;
using System.Windows.Forms;

namespace TerminalRenritec {
    static class Program {
        /// <summary>Główny punkt wejścia: parametry klucz=wartość (nazwy pól FrmOkno), wynik w pliku .out.</summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments the process exits without writing any output file.
            if(args == null || args.Length == 0) return;

            using(FrmOkno okno = new FrmOkno()) {
                foreach(string line in args) {
                    // Only pairs with exactly two parts count, so "amount=" and "a=b=c" are both
                    // skipped.
                    string[] param = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if(param.Length == 2) {
                        switch(param[0].ToLower()) {
                            case "iporport": okno.IpOrPort = param[1]; break;
                            // Only "1" or lowercase "true" enable logging, so "True" leaves it
                            // off.
                            case "enablelog": okno.EnableLog = param[1] == "1" || param[1] == "true"; break;
                            // A failed TryParse sets Amount to 0, which Load then rejects as an
                            // invalid amount.
                            case "amount": int.TryParse(param[1], out okno.Amount); break;
                            case "transactiontype": int.TryParse(param[1], out okno.TransactionType); break;
                            case "receiptnumber": int.TryParse(param[1], out okno.ReceiptNumber); break;
                            case "ecrnumber": int.TryParse(param[1], out okno.EcrNumber); break;
                        }
                    }
                }
                okno.Start();
            }
        }
    }
}
