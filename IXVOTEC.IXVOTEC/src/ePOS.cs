/*
 * Drives a payment terminal over a serial port. Each public PAX_ command checks the request values
 * a caller has put in the public PAX_ strings and packs them into a tagged byte message. SerialTX
 * sends that message framed with STX, a length, ETX and an XOR check byte, then waits for ACK;
 * SerialRX reads the framed reply, and Respose_DataUnPack writes its tags back into the same
 * strings. Settings are loaded only by PAX_Initialisation into a static struct, so it must run
 * before any other command. Every command opens the port itself and closes it at the end.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace IXVOTEC.IXVOTEC
{
    /// <summary>
    /// Each instance owns its own SerialPort and confirmation dialog, but Setting is static, so all
    /// instances share one port name, one set of timeouts and one trace configuration. The PAX_
    /// strings serve as the request (set before a call) and as the result (filled from the reply).
    /// They keep their values between calls unless a reply overwrites them or PAX_Initialisation
    /// clears them.
    /// </summary>
    public class ePOS : ePOSDLL
    {

        /// <summary>
        /// Timeouts are in seconds, because WaitForSerialData adds them to a count of elapsed
        /// seconds. TraceLog 0 turns off both Trace and DataTrace, and any other value turns them
        /// on. Until PAX_Initialisation fills the static copy, every field holds its default, so
        /// TraceLog is 0 and the port name is null.
        /// </summary>
        private struct SysSettings
        {
            /// <summary>
            /// Directory for the daily trace files; Trace creates it when it is missing.
            /// </summary>
            public string TracePath;
            public int TraceLog;
            public string ComPort;
            /// <summary>
            /// Seconds SerialTX waits for an ACK or NAK after each send of a frame.
            /// </summary>
            public int AckTimeout;
            /// <summary>
            /// Seconds each SerialRX wait lasts before a reply counts as missing; every command
            /// uses this value for its reply wait.
            /// </summary>
            public int TxnTimeout;
            public int SettleTimeOut;
        }

        /// <summary>
        /// The caller's invoice reference, sent as ASCII under tag 1 behind a one-byte length. The
        /// length byte keeps only the low 8 bits, so the value has to stay under 256 characters.
        /// Characters outside ASCII are sent as '?'.
        /// </summary>
        public string PAX_ePosInvoice;
        /// <summary>
        /// Input in decimal form such as "12.5". The commands overwrite it with the cent digits
        /// ("1250") before sending, and a reply carrying tag 2 replaces it with the terminal's
        /// digits, leading zeros trimmed.
        /// </summary>
        public string PAX_TxnAmount;
        /// <summary>
        /// Second amount, used as the tip by PAX_SaleWithTip and PAX_TipAdjust. It goes through the
        /// same cents conversion and is overwritten the same way as PAX_TxnAmount.
        /// </summary>
        public string PAX_ExtraAmount;
        public string PAX_CardholderName;
        /// <summary>
        /// Input for PAX_OfflineAuth: at least 12 hex digits. After a reply with tag 5, it holds
        /// the terminal's value with the pad F's removed and every inner F shown as '*'.
        /// </summary>
        public string PAX_CardNumber;
        /// <summary>
        /// The terminal's own invoice number. TipAdjust, PreauthCompletion, Void and
        /// DuplicateReceipt send it zero-padded to six digits as three packed bytes. It is read
        /// back from tag 6 with leading zeros trimmed.
        /// </summary>
        public string PAX_PosInvoice;
        public string PAX_CardName;
        public string PAX_EntryMode;
        public string PAX_SignRequired;
        /// <summary>
        /// Outcome code as text. This class writes "2" for any failure it detects and "1" only in
        /// PAX_Configuration. Otherwise the value comes from tag 10 of the terminal's reply, with
        /// leading zeros trimmed.
        /// </summary>
        public string PAX_ActionCode;
        /// <summary>
        /// Last message text. It is one of three things: a fixed validation or timeout text from
        /// this class, the text a helper or exception passed to ePOSErrorMsg, or tag 11 of the
        /// reply decoded to characters.
        /// </summary>
        public string PAX_ResponseMsg;
        public string PAX_AuthCode;
        public string PAX_TxnDateTime;
        public string PAX_EmvLabel;
        public string PAX_EmvAid;
        public string PAX_EmvTVR;
        public string PAX_EmvTSI;
        public string PAX_EmvAC;
        public string PAX_TotalDbCount;
        public string PAX_TotalCrCount;
        public string PAX_TotalDbAmount;
        public string PAX_TotalCrAmount;
        /// <summary>
        /// TipAdjust, PreauthCompletion and Void send it as ASCII, left-padded with zeros to 12
        /// characters. A reply fills it from tag 23 as text.
        /// </summary>
        public string PAX_RRN;
        public string PAX_TID;
        public string PAX_Batch;
        public string PAX_MID;
        public string PAX_CHCurr;
        public string PAX_CHCurrExp;
        public string PAX_CHAmount;
        public string PAX_CHExchange;
        public string PAX_CHMarkup;
        /// <summary>
        /// Only PAX_GenericFunction sends this field and the five generic fields. No reply tag
        /// writes them back, and PAX_Initialisation leaves them as they are, so they stay null
        /// until a caller sets them.
        /// </summary>
        public string PAX_FunctionCode;
        public string PAX_GenericField1;
        public string PAX_GenericField2;
        public string PAX_GenericField3;
        public string PAX_GenericField4;
        public string PAX_GenericField5;
        /// <summary>
        /// PAX_GetVersion presets this field to "3.05" before asking; a reply carrying tag 38
        /// replaces that value.
        /// </summary>
        public string PAX_Version;
        /// <summary>
        /// Input for PAX_OfflineAuth: exactly four hex digits, which pack into two bytes. A reply
        /// with tag 39 replaces it with decoded text.
        /// </summary>
        public string PAX_Expiry;
        public string PAX_POS_Version;
        public string PAX_OS_Version;
        public string PAX_EMV_Version;

        /// <summary>
        /// Index-based setter. Indexes follow the VAR_ tag numbers; the literals 1 to 9 equal
        /// VAR_ePosInvoice to VAR_SignRequired. As a result, the same number names a field here, in
        /// GetVariable and on the wire. An index with no field, such as 0, 40 or anything above 43,
        /// changes nothing and still returns true.
        /// </summary>
        public bool SetVariable(int I, string Data)
        {
            bool functionReturnValue;
            try
            {
                if (1 == I) PAX_ePosInvoice = Data;
                if (2 == I) PAX_TxnAmount = Data;
                if (3 == I) PAX_ExtraAmount = Data;
                if (4 == I) PAX_CardholderName = Data;
                if (5 == I) PAX_CardNumber = Data;
                if (6 == I) PAX_PosInvoice = Data;
                if (7 == I) PAX_CardName = Data;
                if (8 == I) PAX_EntryMode = Data;
                if (9 == I) PAX_SignRequired = Data;
                if (VAR_ActionCode == I) PAX_ActionCode = Data;
                if (VAR_ResponseMsg == I) PAX_ResponseMsg = Data;
                if (VAR_AuthCode == I) PAX_AuthCode = Data;
                if (VAR_TxnDateTime == I) PAX_TxnDateTime = Data;
                if (VAR_EmvLabel == I) PAX_EmvLabel = Data;
                if (VAR_EmvAid == I) PAX_EmvAid = Data;
                if (VAR_EmvTVR == I) PAX_EmvTVR = Data;
                if (VAR_EmvTSI == I) PAX_EmvTSI = Data;
                if (VAR_EmvAC == I) PAX_EmvAC = Data;
                if (VAR_TotalDbCount == I) PAX_TotalDbCount = Data;
                if (VAR_TotalCrCount == I) PAX_TotalCrCount = Data;
                if (VAR_TotalDbAmount == I) PAX_TotalDbAmount = Data;
                if (VAR_TotalCrAmount == I) PAX_TotalCrAmount = Data;
                if (VAR_RRN == I) PAX_RRN = Data;
                if (VAR_TID == I) PAX_TID = Data;
                if (VAR_Batch == I) PAX_Batch = Data;
                if (VAR_MID == I) PAX_MID = Data;
                if (VAR_CHCurr == I) PAX_CHCurr = Data;
                if (VAR_CHCurrExp == I) PAX_CHCurrExp = Data;
                if (VAR_CHAmount == I) PAX_CHAmount = Data;
                if (VAR_CHExchange == I) PAX_CHExchange = Data;
                if (VAR_CHMarkup == I) PAX_CHMarkup = Data;
                if (VAR_FunctionCode == I) PAX_FunctionCode = Data;
                if (VAR_GenericField1 == I) PAX_GenericField1 = Data;
                if (VAR_GenericField2 == I) PAX_GenericField2 = Data;
                if (VAR_GenericField3 == I) PAX_GenericField3 = Data;
                if (VAR_GenericField4 == I) PAX_GenericField4 = Data;
                if (VAR_GenericField5 == I) PAX_GenericField5 = Data;
                if (VAR_Version == I) PAX_Version = Data;
                if (VAR_Expiry == I) PAX_Expiry = Data;
                if (VAR_POS_Version == I) PAX_POS_Version = Data;
                if (VAR_OS_Version == I) PAX_OS_Version = Data;
                if (VAR_EMV_Version == I) PAX_EMV_Version = Data;
                functionReturnValue = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Mirror of SetVariable. It returns the field for the index and "" for an index without a
        /// field. A field never assigned comes back as null; this is the case for the generic
        /// fields until a caller sets them.
        /// </summary>
        public string GetVariable(int I)
        {
            if (1 == I) return PAX_ePosInvoice;
            if (2 == I) return PAX_TxnAmount;
            if (3 == I) return PAX_ExtraAmount;
            if (4 == I) return PAX_CardholderName;
            if (5 == I) return PAX_CardNumber;
            if (6 == I) return PAX_PosInvoice;
            if (7 == I) return PAX_CardName;
            if (8 == I) return PAX_EntryMode;
            if (9 == I) return PAX_SignRequired;
            if (VAR_ActionCode == I) return PAX_ActionCode;
            if (VAR_ResponseMsg == I) return PAX_ResponseMsg;
            if (VAR_AuthCode == I) return PAX_AuthCode;
            if (VAR_TxnDateTime == I) return PAX_TxnDateTime;
            if (VAR_EmvLabel == I) return PAX_EmvLabel;
            if (VAR_EmvAid == I) return PAX_EmvAid;
            if (VAR_EmvTVR == I) return PAX_EmvTVR;
            if (VAR_EmvTSI == I) return PAX_EmvTSI;
            if (VAR_EmvAC == I) return PAX_EmvAC;
            if (VAR_TotalDbCount == I) return PAX_TotalDbCount;
            if (VAR_TotalCrCount == I) return PAX_TotalCrCount;
            if (VAR_TotalDbAmount == I) return PAX_TotalDbAmount;
            if (VAR_TotalCrAmount == I) return PAX_TotalCrAmount;
            if (VAR_RRN == I) return PAX_RRN;
            if (VAR_TID == I) return PAX_TID;
            if (VAR_Batch == I) return PAX_Batch;
            if (VAR_MID == I) return PAX_MID;
            if (VAR_CHCurr == I) return PAX_CHCurr;
            if (VAR_CHCurrExp == I) return PAX_CHCurrExp;
            if (VAR_CHAmount == I) return PAX_CHAmount;
            if (VAR_CHExchange == I) return PAX_CHExchange;
            if (VAR_CHMarkup == I) return PAX_CHMarkup;
            if (VAR_FunctionCode == I) return PAX_FunctionCode;
            if (VAR_GenericField1 == I) return PAX_GenericField1;
            if (VAR_GenericField2 == I) return PAX_GenericField2;
            if (VAR_GenericField3 == I) return PAX_GenericField3;
            if (VAR_GenericField4 == I) return PAX_GenericField4;
            if (VAR_GenericField5 == I) return PAX_GenericField5;
            if (VAR_Version == I) return PAX_Version;
            if (VAR_Expiry == I) return PAX_Expiry;
            if (VAR_POS_Version == I) return PAX_POS_Version;
            if (VAR_OS_Version == I) return PAX_OS_Version;
            if (VAR_EMV_Version == I) return PAX_EMV_Version;
            return "";
        }


        /// <summary>
        /// Static, so one load by PAX_Initialisation serves every instance. A PAX_Initialisation on
        /// a second instance replaces the settings the first one uses.
        /// </summary>
        private static SysSettings Setting;

        /// <summary>
        /// Per-instance port. ClosePort disposes it and puts a new, unconfigured SerialPort here,
        /// which is why OpenPort sets every parameter again whenever the port is closed.
        /// </summary>
        SerialPort ComPort = new SerialPort();

        /// <summary>
        /// Tag numbers of the message fields, written as the second byte of each field.
        /// Respose_DataUnPack matches a tag as "6F" followed by the tag in decimal with two digits,
        /// so tag 10 becomes "6F10". The value 40, absent from this list, is the signature tag:
        /// SerialTX appends it and every reply must carry it.
        /// </summary>
        private const int VAR_Command = 0;
        private const int VAR_ePosInvoice = 1;
        private const int VAR_TxnAmount = 2;
        private const int VAR_ExtraAmount = 3;
        private const int VAR_CardholderName = 4;
        private const int VAR_CardNumber = 5;
        private const int VAR_PosInvoice = 6;
        private const int VAR_CardName = 7;
        private const int VAR_EntryMode = 8;
        private const int VAR_SignRequired = 9;
        private const int VAR_ActionCode = 10;
        private const int VAR_ResponseMsg = 11;
        private const int VAR_AuthCode = 12;
        private const int VAR_TxnDateTime = 13;
        private const int VAR_EmvLabel = 14;
        private const int VAR_EmvAid = 15;
        private const int VAR_EmvTVR = 16;
        private const int VAR_EmvTSI = 17;
        private const int VAR_EmvAC = 18;
        private const int VAR_TotalDbCount = 19;
        private const int VAR_TotalCrCount = 20;
        private const int VAR_TotalDbAmount = 21;
        private const int VAR_TotalCrAmount = 22;
        private const int VAR_RRN = 23;
        private const int VAR_TID = 24;
        private const int VAR_Batch = 25;
        private const int VAR_MID = 26;
        private const int VAR_CHCurr = 27;
        private const int VAR_CHCurrExp = 28;
        private const int VAR_CHAmount = 29;
        private const int VAR_CHExchange = 30;
        private const int VAR_CHMarkup = 31;
        private const int VAR_FunctionCode = 32;
        private const int VAR_GenericField1 = 33;
        private const int VAR_GenericField2 = 34;
        private const int VAR_GenericField3 = 35;
        private const int VAR_GenericField4 = 36;
        private const int VAR_GenericField5 = 37;
        private const int VAR_Version = 38;
        private const int VAR_Expiry = 39;
        private const int VAR_POS_Version = 41;
        private const int VAR_OS_Version = 42;
        private const int VAR_EMV_Version = 43;

        /// <summary>
        /// ASCII control codes. STX and ETX bracket a frame, and ACK or NAK is the single byte each
        /// side returns after checking a frame's XOR byte.
        /// </summary>
        private const byte STX = 0x2;
        private const byte ETX = 0x3;
        private const byte ACK = 0x6;
        private const byte NAK = 0x15;
        /// <summary>
        /// This field is only read, in WaitForSerialData, so it keeps its default value and acts as
        /// a fixed origin for counting elapsed seconds.
        /// </summary>
        private DateTime StartDateTimeout;

        /// <summary>
        /// Command codes as two-digit strings. DSP2HEX packs each one into a single byte of the
        /// command field, so "21" goes out as 0x21 and "10" as 0x10. The text of ePOS_RESTART also
        /// supplies the default AckTimeout.
        /// </summary>
        public const string ePOS_SALE = "01";
        public const string ePOS_TIPSALE = "02";
        public const string ePOS_TIP = "03";
        public const string ePOS_TIPADJUST = "04";
        public const string ePOS_PREAUTH = "05";
        public const string ePOS_PREAUTHCOMP = "06";
        public const string ePOS_REFUND = "07";
        public const string ePOS_VOID = "08";
        public const string ePOS_SETTLE = "09";
        public const string ePOS_RESTART = "10";
        public const string ePOS_DOWNLOADAPP = "11";
        public const string ePOS_DOWNLOADPARAM = "12";
        public const string ePOS_DOWNLOADADK = "13";
        public const string ePOS_DOWNLOADTPK = "14";
        public const string ePOS_SYNCTMS = "15";
        public const string ePOS_GENERICFUNC = "16";
        public const string ePOS_LASTRECEIPT = "17";
        public const string ePOS_DUPLICATERECEIPT = "18";
        public const string ePOS_OFFLINE = "19";
        public const string ePOS_DETAILREPORT = "20";
        public const string ePOS_INITIALIZE = "21";
        public const string ePOS_VERSION = "22";

        /// <summary>
        /// One confirmation dialog per instance. It is shown each time a reply does not arrive in
        /// time, and its KeyYN value after closing decides whether to keep waiting.
        /// </summary>
        frmYN YN = new frmYN();

        /// <summary>
        /// Interaction.GetSetting takes this value as the application name in the per-user Visual
        /// Basic program settings store, not as the path to an INI file.
        /// </summary>
        private static string IniFile = "ePOSDLL.Ini";

        /// <summary>
        /// Loads Setting, then sends the initialize command (code "21") with no other fields and
        /// waits once for the reply, without the YN prompt. It must run before any other command,
        /// because OpenPort, Trace and every timeout read Setting. It first clears the request and
        /// result fields so nothing from an earlier transaction is carried into this result.
        /// FunctionCode, the generic fields and the POS, OS and EMV version fields are not cleared.
        /// </summary>
        public bool PAX_Initialisation()
        {
            bool result;
            int ResLen;

            string TxnRes;
            int SerialLen;
            // Request buffer. Its 1025 bytes leave room for the fields plus the 11 signature bytes
            // that SerialTX writes after SerialLen.
            byte[] ComData = new byte[1025];
            // Receives only the reply's data, without STX, the length bytes, ETX or the check
            // byte.
            byte[] ResData = new byte[1025];

            try
            {
                PAX_ePosInvoice = "";
                PAX_TxnAmount = "";
                PAX_ExtraAmount = "";
                PAX_CardholderName = "";
                PAX_CardNumber = "";
                PAX_PosInvoice = "";
                PAX_CardName = "";
                PAX_EntryMode = "";
                PAX_SignRequired = "";
                PAX_ActionCode = "";
                PAX_ResponseMsg = "";
                PAX_AuthCode = "";
                PAX_TxnDateTime = "";
                PAX_EmvLabel = "";
                PAX_EmvAid = "";
                PAX_EmvTVR = "";
                PAX_EmvTSI = "";
                PAX_EmvAC = "";
                PAX_TotalDbCount = "";
                PAX_TotalCrCount = "";
                PAX_TotalDbAmount = "";
                PAX_TotalCrAmount = "";
                PAX_RRN = "";
                PAX_TID = "";
                PAX_Batch = "";
                PAX_MID = "";
                PAX_CHCurr = "";
                PAX_CHCurrExp = "";
                PAX_CHAmount = "";
                PAX_CHExchange = "";
                PAX_CHMarkup = "";
                PAX_Version = "";
                PAX_Expiry = "";

                // GetSetting returns the given default when a key is absent. Conversions.ToInteger
                // throws on a non-numeric value, and the catch turns that into false, with the
                // exception text recorded by ePOSErrorMsg.
                Setting.TracePath = Interaction.GetSetting(IniFile, "SYSTEM", "TracePath", "");
                // The default is the text of ePOS_RESTART, "10", so the ACK wait is 10 seconds
                // unless configured.
                Setting.AckTimeout = Conversions.ToInteger(Interaction.GetSetting(IniFile, "SYSTEM", "AckTimeout", ePOS_RESTART));
                // Read from the TxnTimout key, with a default of 30 seconds. Every reply wait in
                // the class, settlement included, is bounded by this value.
                Setting.TxnTimeout = Conversions.ToInteger(Interaction.GetSetting(IniFile, "SYSTEM", "TxnTimout", "30"));
                Setting.SettleTimeOut = Conversions.ToInteger(Interaction.GetSetting(IniFile, "SYSTEM", "SettleTimeout", "120"));
                Setting.ComPort = Interaction.GetSetting(IniFile, "SYSTEM", "Port", "");
                // Defaults to 1, so tracing is on unless the setting says 0. Until this line runs,
                // the static value is 0 and nothing is logged.
                Setting.TraceLog = Conversions.ToInteger(Interaction.GetSetting(IniFile, "SYSTEM", "TraceLog", "1"));

                // OpenPort has already recorded its error through ePOSErrorMsg, so only a trace
                // line is added here.
                if (!OpenPort())
                {
                    Trace("PAX_Initialisation Err : Pos Connect error");
                    result = false; return result;
                }

                // Command field: 0x6F, tag VAR_Command (0), length 1, then the code packed by
                // DSP2HEX, so "21" becomes 0x21. These four bytes start every request, and
                // SerialLen is 4 after the increment below.
                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_INITIALIZE, 1);

                // DSP2HEX does not move SerialLen, so the one packed byte is counted here by hand.
                SerialLen += 1;



                // SerialTX adds the signature field, frames the message and waits up to AckTimeout
                // seconds for ACK. It resends on NAK, up to three times.
                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Initialisation Err : Exchange error");
                    result = false; return result;
                }

                ResLen = 0;
                // All waiting in this class runs on the caller's thread. DoEvents lets pending
                // window messages run so the host window keeps responding during the blocking
                // reads.
                Application.DoEvents();

                // Initialisation waits only once. ResLen comes back as the reply's data length, or
                // 0 when nothing arrived within TxnTimeout seconds, or -1 after a bad check byte
                // or an exception. The bool SerialRX returns is not needed, because ResLen covers
                // all three cases.
                SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                // With no reply, the helper's own message (for example the one from
                // WaitForSerialData) goes to the trace, while the caller sees a fixed text asking
                // to check the terminal. The port is not closed on this path. OpenPort reuses an
                // open port without reconfiguring it.
                if (ResLen == 0)
                {
                    TxnRes = PAX_ResponseMsg;
                    if (TxnRes.Length == 0)
                        TxnRes = "Please check status at Terminal";
                    PAX_ResponseMsg = "Please check status at Terminal";
                    PAX_ActionCode = Conversions.ToString(2);
                    Trace("PAX_Initialisation Err : " + TxnRes);
                    result = false; return result;

                }


                // A value of -1 means SerialRX already sent NAK or caught an exception and
                // recorded the reason through ePOSErrorMsg, so only the port is closed here.
                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                // Unpacking writes reply fields into the PAX_ strings as it goes. If the signature
                // check then fails, the fields are already updated even though false is returned.
                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Initialisation Err : Unpack Err");
                    result = false; return result;
                }



                // The close is checked too: a failure here turns a completed exchange into false,
                // with the reply fields already filled.
                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Initialisation Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Asks for the version (code "22"). When no reply arrives, it asks the operator through YN
        /// whether to keep waiting, and it loops for as long as the answer is yes.
        /// </summary>
        public bool PAX_GetVersion()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                // Preset value; it stays in place when the reply carries no tag 38.
                PAX_Version = "3.05";

                if (!OpenPort())
                {
                    Trace("PAX_GetVersion Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_VERSION, 1);

                SerialLen += 1;
                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_GetVersion Err : Exchange error");
                    result = false; return result;
                }

                // Each pass waits up to TxnTimeout seconds. A yes in YN only waits again and does
                // not resend the request, so a reply arriving after the first timeout is still
                // read from the open port.
                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    // A ResLen of 0 is a timeout. PAX_ResponseMsg holds the helper's text at this
                    // point, and that text goes to the trace before the operator is asked.
                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_GetVersion Err : " + TxnRes);

                        // The dialog is modal, so this call blocks until the operator answers.
                        YN.ShowDialog();

                        // On no, the port is closed and the call fails with a fixed timeout text.
                        // On yes, the loop waits again on the same open port.
                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Leaving the loop means ResLen is either positive or -1. A -1 here fails without
                // a trace line of its own, because SerialRX has already traced the NAK or the
                // exception.
                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_GetVersion Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_GetVersion Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_GetVersion : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Shows frmConfiguration modally, then reports success with action code "1" whatever was
        /// done in the form. No terminal message is sent. Setting is not reloaded here; it changes
        /// only when PAX_Initialisation runs again.
        /// </summary>
        public bool PAX_Configuration()
        {
            bool result;
            frmConfiguration frmT = new frmConfiguration();
            try
            {
                frmT.ShowDialog();
                PAX_ActionCode = Conversions.ToString(1);
                PAX_ResponseMsg = "Successfully Processed !!!";
                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends a sale (code "01") with the invoice and the amount. All checks run before the port
        /// opens, so a rejected input never reaches the terminal. Example with PAX_ePosInvoice
        /// "INV1" and PAX_TxnAmount "12.5": the command field takes 4 bytes, the invoice field 0x6F
        /// 01 04 "INV1" takes 7 bytes, and the amount field 0x6F 02 06 00 00 00 00 12 50 takes 9
        /// bytes. That is 20 bytes in all before SerialTX adds 11 for the signature.
        /// </summary>
        public bool PAX_Sale()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                // Strings.Trim treats null as empty, so a null invoice is refused here instead of
                // failing later on Length.
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Transaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // Turns the amount into whole cents as digits. ToDecimal("12.5") gives 12.5, the
                // "0.00" format with the invariant culture gives "12.50", and removing the point
                // leaves "1250". A third decimal is rounded away, so "0.004" becomes "000". The
                // field keeps this result, so a repeated call must set the decimal amount again
                // first.
                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                // Rejects amounts that round to zero cents: "0.004" gives "000", and Val gives 0.
                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_Sale Err : Pos Connect error");
                    result = false; return result;
                }

                // Fields are written back to back, each as 0x6F, tag, length and data. SerialLen
                // is both the next write position and the running message length.
                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_SALE, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // Pads the cent digits to 12 characters (the value of VAR_AuthCode, used here as a
                // width), so "1250" becomes "000000001250". That always packs into 6 bytes, and an
                // amount with an odd number of digits becomes even after padding.
                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');
                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                // Two digits go into each byte: 12 / 2 = 6.
                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Sale Err : Exchange error");
                    result = false; return result;
                }

                // Same wait-and-ask loop as PAX_GetVersion. Leaving it means ResLen is either
                // positive or -1.
                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_Sale Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                // Once this succeeds, the PAX_ fields hold the terminal's result. The method never
                // looks at PAX_ActionCode, so true means the exchange and signature check
                // completed, not what the terminal decided.
                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Sale Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Sale Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Sale : " + Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends code "19" with the invoice, card number, expiry, amount and a caller-supplied auth
        /// code, in that order. The checks are: invoice not blank, card number of at least 12
        /// characters, expiry of exactly 4, amount non-zero in cents, and auth code not blank. Its
        /// trace lines carry the label PAX_ManualAuth.
        /// </summary>
        public bool PAX_OfflineAuth()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The length is read without Trim or a null check. A null card number throws and
                // ends in the catch with false.
                if (PAX_CardNumber.Length < VAR_AuthCode)
                {
                    PAX_ResponseMsg = "Invalid Card Number ";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // Exactly four characters are needed, because the expiry is packed without padding
                // and DSP2HEX needs an even count.
                if (PAX_Expiry.Length != 4)
                {
                    PAX_ResponseMsg = "Invalid Card Expiry";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Transaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The auth code is checked last, after the amount has already been rewritten as
                // cents.
                if (Strings.Trim(PAX_AuthCode) == "")
                {
                    PAX_ResponseMsg = "Auth Code Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!OpenPort())
                {
                    Trace("PAX_OfflineAuth Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_OFFLINE, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;



                // Card digits pack two per byte, so an odd count gets a leading "0":
                // "123456789012345" (15 digits) becomes "0123456789012345", which is 8 bytes.
                HEXStr = Strings.Trim(PAX_CardNumber);
                if (HEXStr.Length % 2 == 1)
                    HEXStr = "0" + HEXStr;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_CardNumber;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;

                // The four expiry characters pack into 2 bytes under tag 39; for example, "2712"
                // becomes 0x27 0x12.
                HEXStr = Strings.Trim(PAX_Expiry);

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_Expiry;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;

                // Amount field, identical to the sale's: 12 digits in 6 packed bytes under tag 2.
                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;

                // Unlike the packed fields, the auth code goes as ASCII, left-padded to 6
                // characters: "A1B2" becomes "00A1B2", which is 6 bytes. Longer codes are sent
                // whole, because PadLeft never shortens a string.
                HEXStr = Strings.Trim(PAX_AuthCode);
                HEXStr = HEXStr.PadLeft(6, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_AuthCode;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)HEXStr.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(HEXStr, 0, HEXStr.Length, ComData, SerialLen);
                SerialLen = SerialLen + HEXStr.Length;


                // Example total for invoice "INV1", a 16-digit card and auth code "A1B2": 4 + 7 +
                // 11 + 5 + 9 + 9 = 45 bytes, plus 11 for the signature.
                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_ManualAuth Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_ManualAuth Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_ManualAuth Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_ManualAuth Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_ManualAuth : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "02" with the invoice, the bill amount in TxnAmount and the tip in
        /// ExtraAmount. Both amounts must be numeric and non-zero in cents, and each goes as 6
        /// packed bytes. Example: bill "20" and tip "3.5" become "2000" and "350", sent as 00 00 00
        /// 00 20 00 and 00 00 00 00 03 50.
        /// </summary>
        public bool PAX_SaleWithTip()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "BILL Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid BILL Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The bill is converted to cents before the tip is checked. If the tip check
                // fails, PAX_TxnAmount is already rewritten and must be set again before a retry.
                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid BILL Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                // A tip of zero is refused too, so this command cannot carry an empty tip.
                if (Strings.Trim(PAX_ExtraAmount) == "")
                {
                    PAX_ResponseMsg = "TIP Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_ExtraAmount))
                {
                    PAX_ResponseMsg = "Invalid TIP Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The tip goes through the same cents conversion, so both fields end up
                // overwritten with digit strings.
                PAX_ExtraAmount = Strings.Replace(Conversions.ToDecimal(PAX_ExtraAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_ExtraAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid TIP Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_SaleWithTip Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_TIPSALE, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // The bill goes first under tag 2, and then the tip under tag 3. Both are padded
                // to 12 digits.
                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                // Tip field: tag 3 (VAR_ExtraAmount), 6 packed bytes.
                HEXStr = Strings.Trim(PAX_ExtraAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ExtraAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_SaleWithTip Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_SaleWithTip Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_SaleWithTip Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_SaleWithTip Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_SaleWithTip : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same checks and field layout as PAX_Sale, with the invoice and then a 6-byte amount.
        /// Only the command byte differs: 0x03, from ePOS_TIP.
        /// </summary>
        public bool PAX_PreReceipt()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Transaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_PreReceipt Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // The code in ePOS_TIP ("03") is the only thing that sets this request apart from
                // a sale.
                DSP2HEX(ComData, SerialLen, ePOS_TIP, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // The amount is padded and packed exactly as in PAX_Sale.
                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Sale Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_PreReceipt Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_PreReceipt Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_PreReceipt Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_PreReceipt : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "07" with the invoice and the amount, laid out as in PAX_Sale. The amount
        /// goes in the same 12-digit form.
        /// </summary>
        public bool PAX_Refund()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Transaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // Same cents conversion as in PAX_Sale: "7.25" becomes "725", then "000000000725"
                // on the wire.
                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_PreReceipt Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // The command byte 0x07 is the only difference from a sale request.
                DSP2HEX(ComData, SerialLen, ePOS_REFUND, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Refund Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    // Waits for the reply; a timeout leads to the YN prompt below.
                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);
                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_Refund Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Refund Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Refund Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Refund : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "05" with the invoice and the amount, laid out as in PAX_Sale.
        /// </summary>
        public bool PAX_Preauth()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Transaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_PreReceipt Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x05; the amount follows in the same 6-byte form as a sale's.
                DSP2HEX(ComData, SerialLen, ePOS_PREAUTH, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Preauth Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_Preauth Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                // Reply tags such as 6 (terminal invoice) and 23 (RRN) land in their fields here.
                // Those fields keep the values for a later PAX_PreauthCompletion or PAX_Void
                // unless the caller changes them.
                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Preauth Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Preauth Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Preauth : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "04" with the invoice, terminal invoice, tip and RRN; no bill amount is sent.
        /// Example with ePosInvoice "A7", PosInvoice "42", tip "2" and RRN "123456789012": 4 +
        /// (3+2) + (3+3) + (3+6) + (3+12) = 39 bytes before the signature.
        /// </summary>
        public bool PAX_TipAdjust()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The terminal invoice and the RRN are required here, and both usually come from
                // an earlier reply.
                if (Strings.Trim(PAX_PosInvoice) == "")
                {
                    PAX_ResponseMsg = "Terminal Invoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_RRN) == "")
                {
                    PAX_ResponseMsg = "Retrival Referance Number(RRN) Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_ExtraAmount) == "")
                {
                    PAX_ResponseMsg = "TIP Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_ExtraAmount))
                {
                    PAX_ResponseMsg = "Invalid TIP Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // Only the tip is converted; PAX_TxnAmount is neither checked nor sent by this
                // command.
                PAX_ExtraAmount = Strings.Replace(Conversions.ToDecimal(PAX_ExtraAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_ExtraAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid TIP Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_TipAdjust Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_TIPADJUST, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // The terminal invoice is padded to 6 digits and packed: "42" becomes "000042",
                // which is the bytes 00 00 42.
                HEXStr = Strings.Trim(PAX_PosInvoice);
                HEXStr = HEXStr.PadLeft(6, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_PosInvoice;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                // Tip field: tag 3, 12 digits packed into 6 bytes, so "2" becomes "200" and then
                // 00 00 00 00 02 00.
                HEXStr = Strings.Trim(PAX_ExtraAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ExtraAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                // The RRN goes as ASCII padded to 12 characters (VAR_AuthCode used as the width),
                // unlike the packed terminal invoice.
                HEXStr = Strings.Trim(PAX_RRN);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_RRN;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)HEXStr.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(HEXStr, 0, HEXStr.Length, ComData, SerialLen);
                SerialLen = SerialLen + HEXStr.Length;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_TipAdjust Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_SaleWithTip Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_TipAdjust Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_TipAdjust Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_TipAdjust : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "06" with the invoice, terminal invoice, final amount and RRN, in that order.
        /// All four are required, and the amount must be non-zero in cents.
        /// </summary>
        public bool PAX_PreauthCompletion()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_PosInvoice) == "")
                {
                    PAX_ResponseMsg = "Terminal Invoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_RRN) == "")
                {
                    PAX_ResponseMsg = "Retrival Referance Number(RRN) Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_TxnAmount) == "")
                {
                    PAX_ResponseMsg = "Tansaction Amount Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!Information.IsNumeric(PAX_TxnAmount))
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                // The same cents conversion as in a sale, applied only after the three reference
                // checks have passed.
                PAX_TxnAmount = Strings.Replace(Conversions.ToDecimal(PAX_TxnAmount).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), ".", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                if (Conversion.Val(PAX_TxnAmount) == 0)
                {
                    PAX_ResponseMsg = "Invalid Transaction Amount";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!OpenPort())
                {
                    Trace("PAX_PreauthCompletion Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_PREAUTHCOMP, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // Terminal invoice: padded to 6 digits and packed into 3 bytes under tag 6.
                HEXStr = Strings.Trim(PAX_PosInvoice);
                HEXStr = HEXStr.PadLeft(6, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_PosInvoice;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                HEXStr = Strings.Trim(PAX_TxnAmount);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_TxnAmount;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;

                // The RRN closes the request as 12 ASCII characters under tag 23.
                HEXStr = Strings.Trim(PAX_RRN);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_RRN;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)HEXStr.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(HEXStr, 0, HEXStr.Length, ComData, SerialLen);
                SerialLen = SerialLen + HEXStr.Length;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_PreauthCompletion Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_PreauthCompletion Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_PreauthCompletion Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_PreauthCompletion Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_PreauthCompletion : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "08" with the invoice, terminal invoice and RRN. No amount is sent, so none
        /// is checked.
        /// </summary>
        public bool PAX_Void()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (Strings.Trim(PAX_ePosInvoice) == "")
                {
                    PAX_ResponseMsg = "ePosInvoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_PosInvoice) == "")
                {
                    PAX_ResponseMsg = "Terminal Invoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (Strings.Trim(PAX_RRN) == "")
                {
                    PAX_ResponseMsg = "Retrival Referance Number(RRN) Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }


                if (!OpenPort())
                {
                    Trace("PAX_Void Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_VOID, 1);

                SerialLen += 1;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_ePosInvoice;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_ePosInvoice.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_ePosInvoice, 0, PAX_ePosInvoice.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_ePosInvoice.Length;

                // The terminal invoice is packed exactly as in PAX_TipAdjust, as 3 bytes.
                HEXStr = Strings.Trim(PAX_PosInvoice);
                HEXStr = HEXStr.PadLeft(6, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_PosInvoice;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;


                // The RRN is sent as ASCII padded to 12 characters. Example total for invoice
                // "INV1": 4 + 7 + 6 + 15 = 32 bytes before the signature.
                HEXStr = Strings.Trim(PAX_RRN);
                HEXStr = HEXStr.PadLeft(VAR_AuthCode, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_RRN;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)HEXStr.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(HEXStr, 0, HEXStr.Length, ComData, SerialLen);
                SerialLen = SerialLen + HEXStr.Length;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Void Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_Void Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Void Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Void Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Void : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "09" with no other fields. The reply wait uses TxnTimeout and shows the YN
        /// prompt on each timeout. The total count and amount fields (tags 19 to 22) are filled if
        /// the reply carries them.
        /// </summary>
        public bool PAX_Settle()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_Settle Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x09; the request is only the 4-byte command field plus the
                // signature.
                DSP2HEX(ComData, SerialLen, ePOS_SETTLE, 1);

                SerialLen += 1;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Settle Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);

                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_Preauth Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Settle Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Settle Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Settle : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "10" and waits once, without a prompt. When there is no reply or a -1 result,
        /// it closes the port and also puts a new SerialPort into ComPort. The next command
        /// therefore starts from a fresh port even if the close failed before it could replace the
        /// object.
        /// </summary>
        public bool PAX_Restart()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_Restart Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_RESTART, 1);

                SerialLen += 1;




                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_Sale Err : Exchange error");
                    result = false; return result;
                }

                ResLen = 0;
                Application.DoEvents();

                SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                // With no reply, the caller gets the fixed "check status at Terminal" text,
                // because one wait is all this command makes.
                if (ResLen == 0)
                {
                    TxnRes = PAX_ResponseMsg;
                    if (TxnRes.Length == 0)
                        TxnRes = "Please check status at Terminal";
                    PAX_ResponseMsg = "Please check status at Terminal";
                    PAX_ActionCode = Conversions.ToString(2);
                    ClosePort();
                    // ClosePort replaces ComPort only when it succeeds, so this extra replacement
                    // covers a failed close as well.
                    ComPort = new SerialPort();
                    Trace("PAX_Restart Err : " + TxnRes);
                    result = false; return result;
                }

                else if (ResLen < 0)
                {
                    ClosePort();
                    ComPort = new SerialPort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_Restart Err : Unpack Err");
                    result = false; return result;
                }


                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_Restart Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_Restart : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "11" and waits once for TxnTimeout seconds, without a prompt. As in
        /// PAX_Initialisation, a timeout returns without closing the port.
        /// </summary>
        public bool PAX_DownloadApp()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_DownloadApp Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_DOWNLOADAPP, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DownloadApp Err : Exchange error");
                    result = false; return result;
                }

                ResLen = 0;
                Application.DoEvents();

                SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                // The port stays open on this path, and OpenPort reuses it as it is on the next
                // command.
                if (ResLen == 0)
                {
                    TxnRes = PAX_ResponseMsg;
                    if (TxnRes.Length == 0)
                        TxnRes = "Please check status at Terminal";
                    PAX_ResponseMsg = "Please check status at Terminal";
                    PAX_ActionCode = Conversions.ToString(2);
                    Trace("PAX_DownloadApp Err : " + TxnRes);
                    result = false; return result;
                }

                else if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DownloadApp Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DownloadApp Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DownloadApp : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "12" with no other fields. Unlike PAX_DownloadApp, it keeps waiting as long
        /// as the operator answers yes in YN.
        /// </summary>
        public bool PAX_DownloadParam()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_DownloadParam Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_DOWNLOADPARAM, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DownloadParam Err : Exchange error");
                    result = false; return result;
                }

                // Each timeout asks the operator again; the request itself is sent only once.
                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_DownloadParam Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DownloadApp Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DownloadParam Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DownloadApp : " + Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends code "13" with no other fields and uses the wait-and-ask loop for its reply.
        /// </summary>
        public bool PAX_DownloadADK()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_DownloadADK Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x13; nothing follows but the signature SerialTX appends.
                DSP2HEX(ComData, SerialLen, ePOS_DOWNLOADADK, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DownloadADK Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_DownloadADK Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DownloadADK Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DownloadADK Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DownloadADK : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "14" with no other fields and uses the wait-and-ask loop for its reply.
        /// </summary>
        public bool PAX_DownloadTPK()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_DownloadADK Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x14.
                DSP2HEX(ComData, SerialLen, ePOS_DOWNLOADTPK, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DownloadTPK Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_DownloadTPK Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DownloadTPK Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DownloadTPK Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DownloadTPK : " + Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Sends code "15" with no other fields and uses the wait-and-ask loop for its reply.
        /// </summary>
        public bool PAX_SyncTMS()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_SyncTMS Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x15.
                DSP2HEX(ComData, SerialLen, ePOS_SYNCTMS, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_SyncTMS Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_SyncTMS Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_SyncTMS Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_SyncTMS Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_SyncTMS : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "16" with FunctionCode and all five generic fields, each as ASCII behind its
        /// own length byte. An empty field is still sent, as 3 bytes with length 0. A null generic
        /// field throws on Length and ends as false, so callers must set all five, at least to "".
        /// Example: FunctionCode "7" with empty generic fields gives 4 + 4 + 5×3 = 23 bytes before
        /// the signature.
        /// </summary>
        public bool PAX_GenericFunction()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                // Only the function code is required; the generic fields are not checked.
                if (Strings.Trim(PAX_FunctionCode) == "")
                {
                    PAX_ResponseMsg = "Function Code Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!OpenPort())
                {
                    Trace("PAX_GenericFunction Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_GENERICFUNC, 1);

                SerialLen += 1;

                // Function code: tag 32, sent as typed, without padding.
                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_FunctionCode;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_FunctionCode.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_FunctionCode, 0, PAX_FunctionCode.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_FunctionCode.Length;

                // The generic fields follow in fixed order, tags 33 to 37. The reply never writes
                // them back.
                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_GenericField1;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_GenericField1.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_GenericField1, 0, PAX_GenericField1.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_GenericField1.Length;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_GenericField2;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_GenericField2.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_GenericField2, 0, PAX_GenericField2.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_GenericField2.Length;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_GenericField3;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_GenericField3.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_GenericField3, 0, PAX_GenericField3.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_GenericField3.Length;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_GenericField4;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_GenericField4.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_GenericField4, 0, PAX_GenericField4.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_GenericField4.Length;

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_GenericField5;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = (byte)PAX_GenericField5.Length;
                SerialLen = SerialLen + 1;
                System.Text.Encoding.ASCII.GetBytes(PAX_GenericField5, 0, PAX_GenericField5.Length, ComData, SerialLen);
                SerialLen = SerialLen + PAX_GenericField5.Length;


                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_GenericFunction Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_GenericFunction Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_GenericFunction Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_GenericFunction Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_GenericFunction : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "17" with no other fields and uses the wait-and-ask loop for its reply.
        /// </summary>
        public bool PAX_LastReceipt()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_LastReceipt Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                // Command byte 0x17; no invoice is sent.
                DSP2HEX(ComData, SerialLen, ePOS_LASTRECEIPT, 1);

                SerialLen += 1;

                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_LastReceipt Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_LastReceipt Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_LastReceipt Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_LastReceipt Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_LastReceipt : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "18" with the terminal invoice as the only field.
        /// </summary>
        public bool PAX_DuplicateReceipt()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            string HEXStr;
            int HexLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                // PAX_ePosInvoice is neither checked nor sent here; only the terminal invoice goes
                // with the command.
                if (Strings.Trim(PAX_PosInvoice) == "")
                {
                    PAX_ResponseMsg = "Terminal Invoice Number Missing";
                    PAX_ActionCode = Conversions.ToString(2);
                    result = false; return result;
                }

                if (!OpenPort())
                {
                    Trace("PAX_DuplicateReceipt Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_DUPLICATERECEIPT, 1);

                SerialLen += 1;

                // Padded to 6 digits and packed into 3 bytes, as in PAX_Void. The message is 4 + 6
                // = 10 bytes before the signature.
                HEXStr = Strings.Trim(PAX_PosInvoice);
                HEXStr = HEXStr.PadLeft(6, '0');

                ComData[SerialLen] = 0x6F;
                SerialLen = SerialLen + 1;
                ComData[SerialLen] = VAR_PosInvoice;
                SerialLen = SerialLen + 1;

                HexLen = (int)Math.Round(HEXStr.Length / (double)2);

                ComData[SerialLen] = (byte)HexLen;
                SerialLen = SerialLen + 1;

                DSP2HEX(ComData, SerialLen, HEXStr, HexLen);
                SerialLen += HexLen;



                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DuplicateReceipt Err : Exchange error");
                    result = false; return result;
                }

                while (true)
                {
                    ResLen = 0;
                    Application.DoEvents();

                    SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                    if (ResLen == 0)
                    {
                        TxnRes = PAX_ResponseMsg;
                        if (TxnRes.Length == 0)
                            TxnRes = "No Response / Timeout ";
                        Trace("PAX_DuplicateReceipt Err : " + TxnRes);

                        YN.ShowDialog();

                        if (!YN.KeyYN)
                        {
                            ClosePort();
                            PAX_ResponseMsg = "No Response / Timeout ";
                            PAX_ActionCode = Conversions.ToString(2);
                            result = false; return result;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DuplicateReceipt Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DuplicateReceipt Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DuplicateReceipt : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends code "20" with no other fields and waits once, without the YN prompt. A timeout
        /// leaves the port open, as in PAX_Initialisation.
        /// </summary>
        public bool PAX_DetailReport()
        {
            bool result;
            int ResLen;
            string TxnRes;
            int SerialLen;
            byte[] ComData = new byte[1025];
            byte[] ResData = new byte[1025];

            try
            {
                if (!OpenPort())
                {
                    Trace("PAX_DetailReport Err : Pos Connect error");
                    result = false; return result;
                }

                SerialLen = 0;
                ComData[SerialLen] = 0x6F;
                SerialLen += 1;
                ComData[SerialLen] = VAR_Command;
                SerialLen += 1;
                ComData[SerialLen] = 1;
                SerialLen += 1;
                DSP2HEX(ComData, SerialLen, ePOS_DETAILREPORT, 1);

                SerialLen += 1;




                if (!SerialTX(ComData, SerialLen, Setting.AckTimeout))

                { ClosePort();
                    Trace("PAX_DetailReport Err : Exchange error");
                    result = false; return result;
                }

                ResLen = 0;
                Application.DoEvents();

                SerialRX(ref ResData, Setting.TxnTimeout, ref ResLen);


                // After a single timeout the caller gets the fixed "check status at Terminal"
                // text.
                if (ResLen == 0)
                {
                    TxnRes = PAX_ResponseMsg;
                    if (TxnRes.Length == 0)
                        TxnRes = "Please check status at Terminal";
                    PAX_ResponseMsg = "Please check status at Terminal";
                    PAX_ActionCode = Conversions.ToString(2);
                    Trace("PAX_DetailReport Err : " + TxnRes);
                    result = false; return result;
                }

                else if (ResLen < 0)
                {
                    ClosePort();
                    result = false; return result;
                }


                if (!Respose_DataUnPack(ResData, ResLen))
                {
                    ClosePort();
                    Trace("PAX_DetailReport Err : Unpack Err");
                    result = false; return result;
                }



                if (!ClosePort())
                {
                    result = false;
                    Trace("PAX_DetailReport Err : Disconnect Err");
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("PAX_DetailReport : " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Walks the reply data as a run of fields, each 0x6F, tag, length and value, and stores
        /// the known ones in the PAX_ strings. Each value is first turned into uppercase hex text.
        /// Numeric fields keep that digit text with leading zeros trimmed, and text fields are
        /// decoded back to characters by HexStr2Str. Unknown tags are skipped by their length. The
        /// reply must also carry tag 40, whose first 8 hex digits, run through CalculateSign, must
        /// match its last 8.
        /// </summary>
        private bool Respose_DataUnPack(byte[] Rx, int RxLen)
        {
            bool result;
            int SeekLen;
            string HexStr;
            string DspStr;
            int StrLen;
            string TxStr = null;
            string SigStr = null;

            string SghMain;
            string SghCompare;

            try
            {
                SeekLen = 0;



                do
                {
                    StrLen = 0;
                    DspStr = "";
                    HexStr = "";
                    // Every field must start with 0x6F. Anything else ends the walk with "INVALID
                    // TERMINAL DATA", and the fields read before it are already stored.
                    if (Rx[SeekLen] == 0x6F)

                    { HEX2DSP(Rx, SeekLen, ref TxStr, 1);
                        SeekLen += 1;
                        // The tag byte is written in decimal, padded to two digits, so 0x0A gives
                        // "6F10" and 0x05 gives "6F05", matching the VAR_ numbers. A tag above 99
                        // gives three digits and matches nothing.
                        if (Rx[SeekLen] <= 9)
                        {
                            TxStr = TxStr + "0" + Conversions.ToString(Rx[SeekLen]);
                            SeekLen += 1;
                        }
                        else
                        {
                            TxStr = TxStr + Conversions.ToString(Rx[SeekLen]);
                            SeekLen += 1;
                        }

                        // The length byte becomes hex text and is parsed back in base 16, giving 0
                        // to 255. The value is then that many bytes, as 2×StrLen hex characters:
                        // length 0x03 followed by 31 32 33 gives "313233".
                        HEX2DSP(Rx, SeekLen, ref HexStr, 1);
                        SeekLen += 1;
                        StrLen = Convert.ToInt32(HexStr, 16);
                        HEX2DSP(Rx, SeekLen, ref DspStr, StrLen);
                        // SeekLen now points at the next field. The do-while runs at least once,
                        // so callers must pass an RxLen above zero, which they do by handling
                        // ResLen 0 and -1 first.
                        SeekLen += StrLen;

                        if (string.Compare(TxStr, "6F01", false) == 0)
                            PAX_ePosInvoice = HexStr2Str(DspStr);
                        // Packed numbers keep their digits without leading zeros: "000000001250"
                        // becomes "1250", and an all-zero value becomes "".
                        if (string.Compare(TxStr, "6F02", false) == 0)
                            PAX_TxnAmount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F03", false) == 0)
                            PAX_ExtraAmount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F04", false) == 0)
                            PAX_CardholderName = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F05", false) == 0)
                        {
                            // For card numbers, leading F's are trimmed, a trailing F pad is
                            // dropped, and any F left inside becomes '*': "123456FFFFFF7890" gives
                            // "123456******7890". TxStr is reused to hold the last character, so
                            // the remaining tag tests in this pass match nothing.
                            PAX_CardNumber = DspStr.TrimStart(new char[] { 'F' });
                            if (Strings.Len(PAX_CardNumber) > 0)
                            {
                                TxStr = Strings.Mid(PAX_CardNumber, Strings.Len(PAX_CardNumber), 1);
                                if (string.Compare(TxStr, "F", false) == 0)
                                    PAX_CardNumber = Strings.Mid(PAX_CardNumber, 1, Strings.Len(PAX_CardNumber) - 1);

                                PAX_CardNumber = Strings.Replace(PAX_CardNumber, "F", "*", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                        }
                        if (string.Compare(TxStr, "6F06", false) == 0)
                            PAX_PosInvoice = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F07", false) == 0)
                            PAX_CardName = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F08", false) == 0)
                            PAX_EntryMode = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F09", false) == 0)
                            PAX_SignRequired = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F10", false) == 0)
                            PAX_ActionCode = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F11", false) == 0)
                            PAX_ResponseMsg = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F12", false) == 0)
                            PAX_AuthCode = HexStr2Str(DspStr);
                        // Tags 13 and 15 to 18 keep the raw hex text, leading zeros included.
                        if (string.Compare(TxStr, "6F13", false) == 0)
                            PAX_TxnDateTime = DspStr;
                        if (string.Compare(TxStr, "6F14", false) == 0)
                            PAX_EmvLabel = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F15", false) == 0)
                            PAX_EmvAid = DspStr;
                        if (string.Compare(TxStr, "6F16", false) == 0)
                            PAX_EmvTVR = DspStr;
                        if (string.Compare(TxStr, "6F17", false) == 0)
                            PAX_EmvTSI = DspStr;
                        if (string.Compare(TxStr, "6F18", false) == 0)
                            PAX_EmvAC = DspStr;
                        if (string.Compare(TxStr, "6F19", false) == 0)
                            PAX_TotalDbCount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F20", false) == 0)
                            PAX_TotalCrCount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F21", false) == 0)
                            PAX_TotalDbAmount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F22", false) == 0)
                            PAX_TotalCrAmount = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F23", false) == 0)
                            PAX_RRN = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F24", false) == 0)
                            PAX_TID = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F25", false) == 0)
                            PAX_Batch = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F26", false) == 0)
                            PAX_MID = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F27", false) == 0)
                            PAX_CHCurr = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F28", false) == 0)
                            PAX_CHCurrExp = DspStr.TrimStart(new char[] { '0' });
                        if (string.Compare(TxStr, "6F29", false) == 0)
                            PAX_CHAmount = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F30", false) == 0)
                            PAX_CHExchange = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F31", false) == 0)
                            PAX_CHMarkup = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F38", false) == 0)
                            PAX_Version = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F39", false) == 0)
                            PAX_Expiry = HexStr2Str(DspStr);
                        // The signature is kept aside for the check after the loop and is not
                        // stored in any field.
                        if (string.Compare(TxStr, "6F40", false) == 0)
                            SigStr = DspStr;
                        if (string.Compare(TxStr, "6F41", false) == 0)
                            PAX_POS_Version = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F42", false) == 0)
                            PAX_OS_Version = HexStr2Str(DspStr);
                        if (string.Compare(TxStr, "6F43", false) == 0)
                            PAX_EMV_Version = HexStr2Str(DspStr);
                    }
                    else
                    {
                        ePOSErrorMsg("INVALID TERMINAL DATA");
                        result = false;
                        return result;
                    }
                }
                while (!(SeekLen >= RxLen));

                // The signature must be 8 bytes (16 hex characters). Characters 1 to 8 are run
                // through CalculateSign, and the first 8 hex characters of the result must equal
                // characters 9 to 16. The comparison is case-sensitive, and both sides are
                // uppercase hex. A reply without tag 40 leaves SigStr null; the Length read then
                // throws, and the catch returns false.
                if (SigStr.Length == 16)
                {
                    SghMain = Strings.Mid(SigStr, 9, 8);
                    SghCompare = CalculateSign(Strings.Mid(SigStr, 1, 8));
                    if (string.Compare(Strings.Mid(SghCompare, 1, 8), SghMain, false) != 0)
                    {
                        ePOSErrorMsg("INVALID SIGNATURE");
                        result = false;
                        return result;
                    }
                }
                else
                {
                    ePOSErrorMsg("INVALID SIGNATURE");
                    result = false;
                    return result;
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("Respose_DataUnPack : " + Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Opens the port only when it is closed, at 115200 baud, 8 data bits, no parity, one stop
        /// bit and no handshake. An open port is returned as it is, with its settings untouched.
        /// The name comes from Setting.ComPort, so PAX_Initialisation must have run first. Errors
        /// such as a missing or busy port end in false, with the exception text in PAX_ResponseMsg.
        /// </summary>
        private bool OpenPort()
        {
            bool result;
            try
            {
                if (!ComPort.IsOpen)
                {
                    ComPort.PortName = Setting.ComPort;
                    ComPort.BaudRate = (int)Conversion.Val("115200");
                    ComPort.DataBits = 8;
                    ComPort.Parity = System.IO.Ports.Parity.None;
                    ComPort.StopBits = System.IO.Ports.StopBits.One;
                    ComPort.Handshake = System.IO.Ports.Handshake.None;
                    ComPort.Open();
                }

                result = true;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("OpenPort : " + Exp.Message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Closes, disposes and replaces ComPort with a new SerialPort, so the next OpenPort starts
        /// from a fresh object and applies the settings again. Close is called in a loop until
        /// IsOpen is false, with messages pumped between tries.
        /// </summary>
        private bool ClosePort()
        {
            bool result;
            try
            {
                while (ComPort.IsOpen)
                { Application.DoEvents(); ComPort.Close(); }

                ComPort.Dispose();
                ComPort = new SerialPort();
                result = true;
            }
            catch (Exception Exp)
            {
                result = false;
                ePOSErrorMsg(Exp.Message);
                Trace("ClosePort : " + Exp.Message);
            }

            return result;
        }

        /// <summary>
        /// Reads one reply frame. It skips bytes until STX, then sleeps a second and takes
        /// everything buffered, expecting two length bytes, the data, ETX and the XOR byte. The
        /// data alone is copied to OutData, and its XOR is compared with the received byte; ACK or
        /// NAK is then sent back. ResLen returns the data length, or 0 when nothing came within
        /// RecTimeOut seconds, or -1 after a NAK or an exception.
        /// </summary>
        private bool SerialRX(ref byte[] OutData, int RecTimeOut, ref int ResLen)
        {
            bool result;
            byte LRC = 0;
            byte calSum;
            byte RxData;

            byte[] SerBuff = new byte[201];
            byte[] strRx = new byte[1025];
            ResLen = 0;
            int Start = 0;

            try
            {
                // WaitForSerialData returns true as soon as any byte is buffered, so bytes before
                // STX are read and dropped one per pass.
                while (WaitForSerialData(RecTimeOut))
                {
                    if (Start == 0)
                    {
                        RxData = (byte)ComPort.ReadByte();
                        if (RxData != STX) continue;

                        Start = 1;
                    }

                    // The one-second pause lets the rest of the frame arrive before BytesToRead is
                    // sampled. With fewer than 5 bytes buffered, the loop waits and samples again
                    // a second later.
                    System.Threading.Thread.Sleep(1000);

                    Application.DoEvents();

                    ResLen = ComPort.BytesToRead;
                    if (ResLen >= 5)
                    {


                        ComPort.Read(strRx, 0, ResLen);

                        // Example: a frame with 20 data bytes leaves 24 bytes after STX (2 length
                        // bytes, 20 data bytes, ETX and the XOR byte). ETX then sits at index 22
                        // and the XOR byte at 23, and ResLen becomes 20, with the data copied from
                        // index 2.
                        if (strRx[ResLen - 2] == ETX)
                        {
                            DataTrace("IN : ", strRx, ResLen);
                            LRC = strRx[ResLen - 1];
                            ResLen = ResLen - 4;

                            Array.Copy(strRx, 2, OutData, 0, ResLen);
                        }

                        // The XOR is computed over the copied data only, matching how SerialTX
                        // builds its own check byte.
                        calSum = Calculatelrc(OutData, ResLen);
                        if (calSum == LRC)
                            SerBuff[0] = ACK;
                        else
                            SerBuff[0] = NAK;
                        // The single byte in SerBuff[0] is the whole answer to the terminal.
                        ComPort.Write(SerBuff, 0, 1);

                        if (SerBuff[0] == ACK)
                        {
                            Trace("IN : ACK Sent");
                            result = true;
                            return result;
                        }
                        else
                        {
                            Trace("IN : NAK Sent");
                            ResLen = -1;
                            ePOSErrorMsg("INVALID LRC FROM TERMINAL");
                            result = false;
                            return result;
                        }
                    }
                }

                // Reached when WaitForSerialData gives up, either because nothing arrived in time
                // or because the port closed.
                ePOSErrorMsg("No Response from Terminal");
                ResLen = 0;
                result = false;
            }
            catch (Exception Exp)
            {
                result = false;
                ResLen = -1;
                ePOSErrorMsg(Exp.Message);
                Trace("IN : " + Exp.Message);
            }

            return result;
        }

        /// <summary>
        /// Appends the signature field, frames the message, sends it and waits for ACK. The frame
        /// is STX, the length as two bytes with the high byte first, the data, ETX and the XOR of
        /// the data bytes. Example: 20 data bytes plus the 11-byte signature give a Length of 31,
        /// so the frame is 02 00 1F, the 31 data bytes, 03 and the XOR byte, 36 bytes in all.
        /// </summary>
        private bool SerialTX(byte[] Data, int Length, int Timeout)
        {
            bool result;
            byte RxData = 0;
            byte[] strTmp;
            byte[] themeByte = new byte[1025];
            strTmp = new byte[9];
            try
            {
                string msg;
                string sgn;

                // The signature source is the day, hour, minute and second as 8 digits, such as
                // "14093015". The first 8 hex characters of its CalculateSign result are added,
                // making 16 hex characters that DSP2HEX packs into 8 bytes.
                msg = Strings.Format(DateAndTime.Now, "ddHHmmss");
                sgn = CalculateSign(msg);
                msg = msg + Strings.Mid(sgn, 1, 8);

                DSP2HEX(strTmp, 0, msg, 8);

                // Tag 40 with length 8 ends every request. Data must have room for these 11 bytes
                // past Length, which the callers' 1025-byte buffers provide.
                Data[Length] = 0x6F;
                Data[Length + 1] = 40;
                Data[Length + 2] = 8;
                Length += 3;
                Array.Copy(strTmp, 0, Data, Length, 8);
                Length += 8;



                themeByte[0] = STX;
                // The length is split high byte first: 31 gives 0x00 and 0x1F, and 300 gives 0x01
                // and 0x2C.
                themeByte[1] = (byte)(Length / 256);
                themeByte[2] = (byte)(Length % 256);

                Array.Copy(Data, 0, themeByte, 0 + 3, Length);

                themeByte[Length + 1 + 2] = ETX;
                // The check byte covers Data[0..Length) only, not STX, the length bytes or ETX.
                themeByte[Length + 1 + 2 + 1] = Calculatelrc(Data, Length);

                int i;
                // Up to three sends. Stale input is discarded before each send so an old byte is
                // not taken as the answer. A NAK triggers a resend and an ACK returns true. No
                // byte within Timeout seconds returns false at once, without another send.
                for (i = 1; (i <= 3); i++)
                {
                    ComPort.ReadExisting();
                    ComPort.Write(themeByte, 0, Length + 1 + 2 + 1 + 1);
                    DataTrace("Tx : ", themeByte, Length + 1 + 2 + 1 + 1);

                    Application.DoEvents();

                    while (true)
                    {
                        Application.DoEvents();
                        if (!WaitForSerialData(Timeout))
                        {
                            result = false;
                            return result;
                        }
                        RxData = (byte)ComPort.ReadByte();
                        // Any other byte is ignored, and the wait starts again with a full
                        // Timeout.
                        if ((RxData == ACK || RxData == NAK)) break;
                    }

                    if (RxData == ACK)
                    {
                        result = true;
                        return result;
                    }

                }
                // Reached only after the third NAK.
                ePOSErrorMsg("No Response from Terminal");
                if (RxData == NAK)
                    Trace("OUT : NAK Received ");
                Trace("OUT : No Response from POS");
                result = false;
            }
            catch (Exception Exp)
            {
                result = false;
                ePOSErrorMsg(Exp.Message);
                Trace("OUT : " + Exp.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the XOR of the first Length bytes; fewer than 3 bytes give 0 without being read.
        /// Example: 6F 00 01 gives 0x6F ^ 0x00 ^ 0x01 = 0x6E. XOR does not depend on byte order, so
        /// only the set of bytes covered has to match between sender and receiver.
        /// </summary>
        private byte Calculatelrc(byte[] Rx, int Length)
        {
            byte result;
            int i;
            byte LRC = 0;
            try
            {
                if (Length < 3)
                {
                    result = LRC; return result;
                }
                for (i = 0; i <= Length - 1; i++)
                {
                    Application.DoEvents();

                    LRC = (byte)(LRC ^ Rx[i]);
                }

                result = LRC;

            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("Calculatelrc " + Exp.Message);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Polls until a byte is buffered (true), the port is closed (false, "Terminal
        /// Disconnected"), or Timeout seconds pass (false, "No Response From Terminal"). Time is
        /// counted in seconds since StartDateTimeout, which never changes, so only the difference
        /// between the start and each check matters. It spins with DoEvents instead of sleeping.
        /// </summary>
        private bool WaitForSerialData(int Timeout)
        {
            bool result;
            long TimeStart;

            try
            {
                // The deadline is a whole number of seconds since StartDateTimeout: the elapsed
                // seconds now plus Timeout, rounded. With Timeout 10 and 1000.4 seconds elapsed,
                // it is 1010.
                TimeStart = (long)Math.Round((DateAndTime.Now - StartDateTimeout).TotalSeconds + Timeout);

                while (true)
                {
                    if (!ComPort.IsOpen)
                    {
                        ePOSErrorMsg("Terminal Disconnected");
                        result = false;
                        return result;
                    }

                    if (ComPort.BytesToRead > 0)
                    {
                        result = true;
                        return result;
                    }

                    Application.DoEvents();

                    // The loop breaks only once the elapsed seconds exceed the deadline, so the
                    // wait lasts about Timeout seconds, give or take the rounding.
                    if (TimeStart < (DateAndTime.Now - StartDateTimeout).TotalSeconds)
                    {
                        break;
                    }

                }
                ePOSErrorMsg("No Response From Terminal");
                result = false;
            }
            catch (Exception Exp)
            {
                ePOSErrorMsg(Exp.Message);
                Trace("Wait for Data " + Exp.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The single place where failures are recorded: action code "2" plus the message. Helpers
        /// call it as they fail, so after a false result PAX_ResponseMsg holds the most recent
        /// text, which a command may then overwrite with its own fixed message.
        /// </summary>
        private object ePOSErrorMsg(string ErrMsg)

        {
            PAX_ActionCode = Conversions.ToString(2);
            PAX_ResponseMsg = ErrMsg;
            return null;
        }

        /// <summary>
        /// Packs the hex text into bytes and turns each byte into a character with Chr, so "313233"
        /// gives "123". Empty input gives "". The 256-byte buffer holds the largest value a
        /// one-byte length allows, which is 255 bytes.
        /// </summary>
        private string HexStr2Str(string Istr)
        {
            byte[] Dout = new byte[256];
            int i;
            string ostr = "";

            DSP2HEX(Dout, 0, Istr, (int)Math.Round(Strings.Len(Istr) / (double)2));

            // The bound Round(len/2 - 1) runs i from 0 to len/2 - 1 for even lengths, for example
            // 0 to 2 for "313233".
            for (i = 0; i <= Math.Round(Strings.Len(Istr) / (double)2 - 1); i++)
                ostr = ostr + Conversions.ToString(Strings.Chr(Dout[i]));

            return ostr;
        }

        /// <summary>
        /// Writes length bytes from Hin, starting at sloc, as uppercase hex with two characters
        /// each, zero-padding bytes below 16: 0A 3F gives "0A3F", and a length of 0 gives "". Dout
        /// is reset first, so no earlier value survives. The result is in Dout; the return value is
        /// always null.
        /// </summary>
        private object HEX2DSP(byte[] Hin, int sloc, ref string Dout, int length)
        {
            int i;

            Dout = "";
            for (i = 0; i <= length - 1; i++)
            {
                if (i == 0)
                {
                    if (Hin[sloc + i] <= 15)
                    {
                        Dout = "0";
                        Dout = Dout + Conversion.Hex(Hin[sloc + i]);
                    }
                    else
                        Dout = Conversion.Hex(Hin[sloc + i]);

                }
                else
                {
                    if (Hin[sloc + i] <= 15)
                        Dout = Dout + "0";
                    Dout = Dout + Conversion.Hex(Hin[sloc + i]);
                }
            }
            return null;
        }

        /// <summary>
        /// Packs 2×length hex characters from Din into length bytes at sloc, high digit first. Each
        /// character's low 4 bits are used after adding 9 to letters, so '0' to '9' give 0 to 9,
        /// and 'A' to 'F' (or 'a' to 'f') give 10 to 15. For example, "1250" gives 0x12 0x50. Din
        /// must hold at least 2×length characters.
        /// </summary>
        private object DSP2HEX(byte[] Hout, int sloc, string Din, int length)
        {
            int i;
            byte HexValue;

            Hout[sloc] = 0;

            for (i = 0; i <= length - 1; i++)
            {
                HexValue = (byte)Strings.Asc(Strings.Mid(Din, i * 2 + 1, 1));
                if (HexValue >= 65)
                    HexValue = (byte)(HexValue + 9);
                Hout[sloc + i] = (byte)(HexValue & 0xf);
                // The multiply and mask move the first digit into the high nibble, and the lines
                // below OR in the second digit.
                Hout[sloc + i] = (byte)Math.Round(Hout[sloc + i] * 16d);
                Hout[sloc + i] = ((byte)(Hout[sloc + i] & 0xf0));
                HexValue = (byte)Strings.Asc(Strings.Mid(Din, i * 2 + 2, 1));
                if (HexValue >= 65)
                    HexValue = (byte)(HexValue + 9);
                Hout[sloc + i] = (byte)(Hout[sloc + i] | HexValue & 0xf);
            }

            return null;
        }

        /// <summary>
        /// Appends one line, prefixed with the time, to PAX_yyyyMMdd.log under TracePath, creating
        /// the directory when needed, so each day gets its own file. It does nothing while TraceLog
        /// is 0. Any error appears in a message box, which blocks until dismissed. It always
        /// returns false.
        /// </summary>
        private bool Trace(string Msg)
        {
            FileStream traceFile = default(FileStream);
            StreamWriter writer = default(StreamWriter);

            // Returns before touching the file system when tracing is off, which is also the state
            // before PAX_Initialisation loads Setting.
            if (Setting.TraceLog == 0) return false;

            try
            {
                if (!Directory.Exists(Setting.TracePath))
                    Directory.CreateDirectory(Setting.TracePath);

                // OpenOrCreate followed by a seek to the end appends to the file without
                // truncating it.
                traceFile = new FileStream(Setting.TracePath + "\\PAX_" + Strings.Format(DateAndTime.Now, "yyyyMMdd") + ".log", FileMode.OpenOrCreate);
                traceFile.Seek(0L, SeekOrigin.End);
                writer = new StreamWriter(traceFile);
                writer.AutoFlush = true;
                // The "hh" format gives the hour on a 12-hour clock, without an AM or PM mark.
                writer.WriteLine(Strings.Format(DateAndTime.Now, "hh:mm:ss ") + Msg);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.Message);
            }
            finally
            {
                // The writer is closed first. The stream is closed as well, which covers the case
                // where it opened but the writer was never created.
                if (writer != null) writer.Close();
                if (traceFile != null) traceFile.Close();
            }

            return false;
        }

        /// <summary>
        /// Logs a frame as lowercase two-digit hex values separated by spaces, such as "02 00 1f ",
        /// under the given heading. It is skipped while TraceLog is 0.
        /// </summary>
        private string DataTrace(string HedMsg, byte[] Data, int length)
        {
            int i;
            string Msg = "";
            try
            {
                if (Setting.TraceLog == 0) return null;

                for (i = 0; i <= length - 1; i++)
                {
                    Msg = Msg + string.Format("{0:x2}", Data[i]) + " ";
                    Application.DoEvents();
                }
                Trace(HedMsg + Msg);
            }
            catch (Exception Exp)
            {
                Interaction.MsgBox(Exp.Message);
            }

            return null;
        }

        /// <summary>
        /// Encrypts the first 8 ASCII bytes of MacData as one DES block with the fixed key and IV,
        /// and returns the 8-byte result as 16 uppercase hex characters without dashes. Both
        /// directions use only the first 8 characters of that result. MacData needs at least 8
        /// characters; a shorter one makes TransformBlock throw, the message box appears, and null
        /// comes back.
        /// </summary>
        private string CalculateSign(string MacData)
        {
            byte[] ISO9797_IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] ISO9797_KEY = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

            string functionReturnValue = null;
            byte[] MacDataBytes;
            System.Security.Cryptography.ICryptoTransform encrypt;
            byte[] iv = ISO9797_IV;
            byte[] KeyBytes = ISO9797_KEY;
            byte[] outBlock;
            var des = new System.Security.Cryptography.DESCryptoServiceProvider();
            byte[] cipherText;

            try
            {
                MacDataBytes = new byte[1025];
                MacDataBytes = System.Text.Encoding.ASCII.GetBytes(MacData);
                encrypt = des.CreateEncryptor(KeyBytes, iv);
                outBlock = new byte[8];
                // Only one 8-byte block is encrypted, so any characters past the eighth have no
                // effect on the result.
                encrypt.TransformBlock(MacDataBytes, 0, 8, outBlock, 0);
                cipherText = outBlock;
                // BitConverter gives pairs such as "AB-CD" in uppercase; removing the dashes
                // leaves 16 hex characters.
                functionReturnValue = BitConverter.ToString(cipherText, 0, cipherText.Length).Replace("-", "");
            }
            catch (Exception Exp)
            {
                Interaction.MsgBox(Exp.Message);
            }

            return functionReturnValue;
        }
    }
}
