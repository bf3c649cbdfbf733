using System;
using System.Windows.Forms;

namespace OdczytInterfaceHID {
    static class Program {
        /// <summary>
        /// OdczytInterfaceHID.exe VendorID ProductID (hex), e.g. "0006 0001"; the weight goes to %TEMP%\ODWHID.TXT.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.Run(new FRMOdczytWagiUSB(args[0], args[1]));
        }
    }
}
