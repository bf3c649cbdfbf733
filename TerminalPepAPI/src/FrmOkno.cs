/*
 * Runs one payment-terminal transaction through PosBridgeApi behind a modal waiting dialog and
 * writes a one-line result to a file. The caller sets the public fields, then calls Start, which
 * prepares the storage folder and blocks in ShowDialog. The Load handler initializes the library,
 * synchronizes and starts the chosen transaction with TransactionEvent as its callback. Any
 * failure, or the callback's final status, sets Wynik and closes the form. FormClosed shuts the
 * library down, and Start then writes Wynik to the file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TerminalPepAPI
{
    public partial class FrmOkno : Form
    {
        /// <summary>
        /// The relative name resolves against the current working directory; for app.exe the file
        /// is app.out.
        /// </summary>
        private string NazwaPliku { get { return Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".out"; } }

        private string DefaultStoragePath { get { return "PosBridge"; } }  // relative to exe file

        // parametry wejściowe
        public string Tid;                // TID
        public string StoragePath = null; // katalog danych
        public int Timeout;               // timeout w sekundach
        public bool LoggingToFile;        // tworzenie logów debug do pliku
        public int CommPort = 5010;       // COM port transakcji (TCP)
        public int BroadcastPort = 5000;  // port do odkrywania urządzeń w sieci
        public int PortCom = 0;           // COM komunikacji z terminalem
        public string LocalIp;            // IP interfejsu do komunikacji
        public int TypTransakcji;         // identyfikator typu transakcji
        public int Kwota;                 // kwota w 0.01
        public string AuthCode = null;    // kod autoryzacji
        /// <summary>
        /// Passed only to reversal (2) and pre-authorization completion (6).
        /// </summary>
        public int Stan = 0;              // STAN

        /// <summary>
        /// Holds "1|status" on success or "0|message" on failure, optionally followed by
        /// "|authCode|stan"; it stays null until a final result arrives.
        /// </summary>
        public string Wynik { get; private set; }

        public FrmOkno()
        {
            InitializeComponent();
        }

        public void Start()
        {
            // Without a TID or a positive type, no dialog opens and no result file is written.
            if (!string.IsNullOrEmpty(Tid) && TypTransakcji > 0)
            {
                if (string.IsNullOrEmpty(StoragePath))  // ustawienie katalogu danych gdy brak w parametrach
                {
                    if (!Directory.Exists(DefaultStoragePath))   // defaultowy
                        Directory.CreateDirectory(DefaultStoragePath);
                }
                else if (!Directory.Exists(StoragePath))         // wskazany
                {
                    if (MessageBox.Show("Wskazany folder " + StoragePath + " nie istnieje." + Environment.NewLine + "Utworzyć?",
                            @"Storage path", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        return;

                    Directory.CreateDirectory(StoragePath);
                }
                try
                {
                    ShowDialog();  // blokada do momentu zakończenia transakcji
                }
                finally
                {
                    // Runs even if the dialog throws, so a result file always follows a shown
                    // dialog; a null Wynik gives an empty file.
                    File.WriteAllText(NazwaPliku, Wynik ?? "", Encoding.UTF8);
                }
            }
            else
            {
                MessageBox.Show("Brak parametrów wejściowych `tid` i `typ`", "Brak parametrów wejściowych", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void FrmOkno_Load(object sender, EventArgs e)
        {
            PosBridgeApi.PB_FN_RES result;
            string address = "interface=ETH comm_port=" + CommPort + " broadcast_port=" + BroadcastPort;
            if (!string.IsNullOrEmpty(LocalIp))
                address += " local_ip=" + LocalIp;

            // A COM port replaces the whole Ethernet address, so LocalIp and the TCP ports are
            // then ignored.
            if (PortCom > 0)
                address = "interface=RS port=COM" + PortCom + " baud=9600 parity=N data=8 stop=1";

            // A timeout of zero or less falls back to 30 seconds.
            result = PosBridgeApi.Initialization(string.IsNullOrEmpty(StoragePath) ? DefaultStoragePath : StoragePath,
                address, Tid, null, (uint)(Timeout > 0 ? Timeout : 30), LoggingToFile, 7u);

            if (result != PosBridgeApi.PB_FN_RES.PB_FR_OK)
            {
                // Substring(6) drops the six-character enum prefix, e.g. "PB_FR_".
                Wynik = "0|Initialization " + result.ToString("g").Substring(6);
                Close();
                return;
            }

            result = PosBridgeApi.Synchronize();

            if (result != PosBridgeApi.PB_FN_RES.PB_FR_OK)
            {
                Wynik = "0|Synchronize " + result.ToString("g").Substring(6);
                Close();
                return;
            }

            // The sign is ignored: -1250 and 1250 both send 1250.
            var kwota = (uint)Math.Abs(Kwota);

            switch (TypTransakcji)
            {
                case 1:  // Sprzedaż
                    result = PosBridgeApi.PayAppSell(TransactionEvent, kwota, 0, null, 32768u, -1);
                    break;
                case 2:  // STORNO
                    result = PosBridgeApi.PayAppReversal(TransactionEvent, kwota, (uint)Stan, 32768u, -1);
                    break;
                case 3:  // REFUND
                    result = PosBridgeApi.PayAppRefund(TransactionEvent, kwota, 32768u, -1);
                    break;
                case 4:  // CASH
                    result = PosBridgeApi.PayAppCash(TransactionEvent, kwota, 32768u, -1);
                    break;
                case 5:  // PREAUTH
                    result = PosBridgeApi.PayAppPreAuth(TransactionEvent, kwota, 32768u, -1);
                    break;
                case 6:  // PREAUTH COMPLETION
                    result = PosBridgeApi.PayAppPreAuthCompletion(TransactionEvent, kwota, AuthCode, (uint)Stan, 32768u, -1);
                    break;
                case 60:  // READ CARD DATA
                    result = PosBridgeApi.PayAppReadCardData(TransactionEvent, 32768u, -1);
                    break;
                // Any other type, e.g. 7, ends without contacting the terminal for a transaction.
                default:
                    Wynik = "0|Nie podano typu transakcji";
                    Close();
                    return;
            }

            // Only a failure to start is handled here; on success the form stays open until
            // TransactionEvent reports a final status.
            if (result != PosBridgeApi.PB_FN_RES.PB_FR_OK)
            {
                Wynik = "0|Błąd funkcji: " + TypTransakcji + " PayAppXXX " + result.ToString("g").Substring(6);
                Close();
                return;
            }
        }

        private void FrmOkno_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exceptions are swallowed so that closing the form cannot fail on library shutdown.
            try
            {
                PosBridgeApi.Close();
            }
            catch { }
        }

        /// <summary>
        /// Called by the library, possibly on another thread, once per status change; only final
        /// statuses set Wynik and close the form.
        /// </summary>
        private void TransactionEvent(PosBridgeApi.PB_TRX_STATUS trx_status, PosBridgeApi.PB_PAYAPP_TRXEND trx_details)
        {
            // Events arriving after the form was closed are ignored.
            if (Disposing || IsDisposed)
                return;

            var opis = trx_status.ToString("g").Substring(6);

            switch (trx_status)
            {
                case PosBridgeApi.PB_TRX_STATUS.PB_TS_OK:
                    Wynik = "1|" + opis;
                    break;
                default:
                    // Leaving Wynik null for statuses 1 to 3 keeps the dialog open while the
                    // transaction continues.
                    if ((int)trx_status < 1 || (int)trx_status > 3)  // statusy 1..3: kontynuacja
                        Wynik = "0|" + opis;
                    break;
            }

            string authCode = null;
            int stan = 0;

            // Only pre-authorization results carry an authorization code and STAN.
            if (trx_details.trx_type == PosBridgeApi.PB_PAYAPP_TRXTYPE.PB_PT_PREAUTH)
            {
                authCode = trx_details.authorization_code;
                stan = (int)trx_details.STAN;
            }

            if (Wynik != null)
            {
                // A pre-authorization with STAN 42 turns "1|OK" into "1|OK|code|42".
                if (!string.IsNullOrEmpty(authCode) || stan > 0)
                    Wynik += "|" + authCode + "|" + stan;

                // Close must run on the UI thread, so it is marshalled there when the callback
                // comes from another thread.
                if (InvokeRequired)  // z metod udostępnionych przez Pos Bridge nie można wywoływać w tym wątku Close, Forms.Close, Forms.Dispose...
                    Invoke(new MethodInvoker(() => Close()));
                else
                    Close();
            }

        }
    }
}
