/*
 * Runs one card terminal transaction behind a modal progress window and writes its outcome to a
 * file named after the executable. A caller sets the public fields and calls Start. The Load
 * handler checks the inputs, starts a worker thread running Transaction, and enables a timer that
 * copies progress text from the terminal library into the label. The worker and the Close button
 * race on the Zakonczono flag, and only the side that claims it settles the failure text and
 * closes the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TerminalRenritec {
    public partial class FrmOkno : Form {

        /// <summary>
        /// Inputs that must be set before Start, because FrmOkno_Load reads them as the dialog
        /// opens.
        /// </summary>
        public string IpOrPort;
        public bool EnableLog;
        public int Amount;
        /// <summary>
        /// A value of 1 sends "REF" to the library, and every other value sends "PUR".
        /// </summary>
        public int TransactionType;
        public int ReceiptNumber;
        public int EcrNumber;

        /// <summary>
        /// Holds "1|RRN|RemainingBalance|PAN|AuthorisationCode" after an accepted response and "0|"
        /// plus a message otherwise. It stays null, which Start writes as an empty file, if nothing
        /// sets it.
        /// </summary>
        public string Wynik {
            get;
            private set;
        }

        /// <summary>
        /// Processing lets the timer poll for messages only while the worker runs. Zakonczono is 0
        /// until the worker or the Close button claims it with Interlocked.CompareExchange, and
        /// after that it stays 1.
        /// </summary>
        private bool Processing;
        private int Zakonczono;
        private Thread TransThread;

        /// <summary>
        /// This is a relative path, so it resolves against the current working directory. For
        /// App.exe the file is App.out.
        /// </summary>
        private string NazwaPliku {
            get {
                return System.IO.Path.GetFileNameWithoutExtension(
                                Application.ExecutablePath
                            ) + ".out";
            }
        }

        public FrmOkno() {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks until the dialog closes, then writes Wynik in the finally block so that a result
        /// file exists even if ShowDialog throws.
        /// </summary>
        public void Start() {
            try {
                ShowDialog();
            } finally {
                System.IO.File.WriteAllText(
                        NazwaPliku,
                        Wynik ?? "",
                        Encoding.UTF8
                    );
            }
        }

        private void Transaction() {

            string bledy = null;

            try {

                Processing = true;

                Encoding ASCII = Encoding.ASCII;

                Byte[] EFTAmountOther = ASCII.GetBytes(" ");
                Byte[] CashBack = ASCII.GetBytes(" ");
                Byte[] ReserveData1 = ASCII.GetBytes(" ");
                Byte[] ReserveData2 = ASCII.GetBytes(" ");
                Byte[] MacNo = ASCII.GetBytes(" ");

                Byte[] _TrnsType = ASCII.GetBytes(TransactionType == 1 ? "REF" : "PUR");
                // Numbers are sent as decimal text, so an Amount of 1250 becomes the four bytes
                // "1250".
                Byte[] _EcrNo = ASCII.GetBytes(EcrNumber.ToString());
                Byte[] _RcptNo = ASCII.GetBytes(ReceiptNumber.ToString());
                Byte[] _Amount = ASCII.GetBytes(Amount.ToString());
                int _EnableLog = EnableLog ? 1 : 0;

                Byte[] result = CSHARPDLL.CUSTOMDLLNET.StartAUCECRTran(
                        _TrnsType, _EcrNo, _RcptNo, _Amount,
                        EFTAmountOther, CashBack, ReserveData1, ReserveData2, MacNo,
                        IpOrPort, _EnableLog
                    );

                Thread.Sleep(100);

                if(result != null && result.Length > 0) {

                    // The response code is bytes 27 to 29. A reply shorter than 30 bytes gives a
                    // shorter string, and an empty string fails the parse and falls through to the
                    // text codes.
                    string _ResponseCode = ASCII.GetString(
                                result.Skip(27).Take(3).ToArray()
                            );

                    int ResponseCode;

                    // int.TryParse accepts surrounding whitespace, so " 87" parses to 87 and
                    // counts as accepted. Letters such as "CAN" fail the parse and go to the else
                    // branch.
                    if(int.TryParse(_ResponseCode, out ResponseCode)) {

                        // Only the listed numbers build a success result. Any other number becomes
                        // a declined message that quotes the raw three characters.
                        switch(ResponseCode) {
                            case 0:
                            case 1:
                            case 3:
                            case 7:
                            case 87:
                            case 89:
                            case 300:
                            case 400:
                            case 500:
                            case 800:
                                // Each field is cut at a fixed offset and trimmed: RRN from bytes
                                // 30-49, authorisation code from 54-63, balance from 64-69 and PAN
                                // from 92-107.
                                string RRN = ASCII.GetString(
                                        result.Skip(30).Take(20).ToArray()
                                     ).Trim();
                                string AuthorisationCode = ASCII.GetString(
                                        result.Skip(54).Take(10).ToArray()
                                     ).Trim();
                                string RemainingBalance = ASCII.GetString(
                                        result.Skip(64).Take(6).ToArray()
                                     ).Trim();
                                string PAN = ASCII.GetString(
                                        result.Skip(92).Take(16).ToArray()
                                     ).Trim();
                                Wynik = "1|" + string.Format(
                                        "{0}|{1}|{2}|{3}",
                                        RRN, RemainingBalance, PAN, AuthorisationCode
                                    );
                                break;
                            default:
                                bledy = "Transaction declined. Response code ["+_ResponseCode+"]";
                                break;
                        }

                    } else {
                        // Codes are matched after trimming, so "NA " matches "NA". An unmatched
                        // code leaves only the prefix, which the final Trim turns into
                        // "Transaction declined.".
                        bledy = "Transaction declined. ";

                        switch(_ResponseCode.Trim()) {
                            case "CAN":
                                bledy = bledy + "Timeout / Cancelled by User";
                                break;
                            case "NA":
                                bledy = bledy + "No Answer";
                                break;
                            case "UN":
                                bledy = bledy + "Unknown Message";
                                break;
                            case "LC":
                                bledy = bledy + "Lost Communication";
                                break;
                            case "CE":
                                bledy = bledy + "Comms Error";
                                break;
                            case "TO":
                                bledy = bledy + "Timeout";
                                break;
                            case "XC":
                                bledy = bledy + "Transaction Void";
                                break;
                            case "UC":
                                bledy = bledy + "User Cancelled";
                                break;
                            case "NL":
                                bledy = bledy + "No Line";
                                break;
                            case "LB":
                                bledy = bledy + "Line Busy";
                                break;
                            case "NNA":
                                bledy = bledy + "Not Available";
                                break;
                            // string.Trim does not remove NUL characters, so a zero-filled code
                            // field still matches this case.
                            case "\0\0\0":
                                bledy = bledy + "No connection";
                                break;
                        }
                        bledy = bledy.Trim();
                    }
                } else {
                    bledy = "No data received.";
                }

            } catch (ThreadAbortException) {
                // this is normal
            } catch(Exception ex) {

                bledy = "Transaction failed. " + ex.Message;

            } finally {
                // If the Close button claimed the flag first, the worker leaves Wynik and the form
                // alone. On success bledy is null, so the Wynik set in the switch is kept.
                if(Interlocked.CompareExchange(ref Zakonczono, 1, 0) == 0) {
                    Processing = false;
                    if(!string.IsNullOrEmpty(bledy)) {
                        Wynik = "0|" + bledy;
                    }
                    if(!this.Disposing && !this.IsDisposed) {
                        MirrorTimer.Enabled = false;
                        // The worker is not the UI thread, so Close is passed to the UI thread
                        // through Invoke.
                        if(this.InvokeRequired) {
                            this.Invoke(new Action(Close));
                        } else {
                            Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The checks run in order, and each failure sets Wynik and closes the form before any
        /// thread starts, so ShowDialog returns and Start writes that message.
        /// </summary>
        private void FrmOkno_Load(object sender, EventArgs e) {
            if(string.IsNullOrEmpty(IpOrPort)) {
                Wynik = "0|Missing IP Address or port number of terminal in configuration.";
                Close();
            } else if(Amount <= 0) {
                Wynik = "0|Invalid amount input";
                Close();
            } else if(!CSHARPDLL.CUSTOMDLLNET.checkDevice2(IpOrPort)) {
                Wynik = "0|Failed to connect to device";
                Close();
            } else {
                MirrorTimer.Enabled = true;
                TransThread = new Thread(Transaction);
                // A foreground thread keeps the process alive until Transaction returns, even
                // after the form has closed.
                TransThread.IsBackground = false;
                TransThread.Start();
            }
        }

        /// <summary>
        /// Ticks every 1000 ms on the UI thread and shows the library's latest message while
        /// Processing is true. A null message leaves the label as it is, and any exception stops
        /// the timer for the rest of the dialog.
        /// </summary>
        private void MirrorTimer_Tick(object sender, EventArgs e) {
            if(!this.Disposing && !this.IsDisposed) {
                if(Processing) {
                    try {
                        string msg = CSHARPDLL.CUSTOMDLLNET.mirrorMessage();
                        if (msg != null)
                            label1.Invoke(new Action(() => label1.Text = msg));
                    } catch {
                        MirrorTimer.Enabled = false;
                    }
                }
            }
        }

        private void BtnClose_Click(object sender, EventArgs e) {
            if(MessageBox.Show(
                            "Close this window?", "Close",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.Yes
                ) {
                // The result is claimed before Abort so the worker's finally block leaves the "Window
                // closed by user" result in place. If the worker finished first, its result stays.
                if(Interlocked.CompareExchange(ref Zakonczono, 1, 0) != 0) {
                    return;
                }
                // A success result that the worker set just before losing the race on Zakonczono
                // is kept here.
                Wynik = Wynik ?? "0|Window closed by user.";
                try {
                    TransThread.Abort();
                } catch {}
                if(!this.Disposing && !this.IsDisposed) {
                    MirrorTimer.Enabled = false;
                    Close();
                }
            }
        }

    }
}
