/*
 * Declares the managed side of the native PosBridge.dll interface: P/Invoke entry points, the
 * enums they take or return, the structs and callback delegates that cross the boundary, and a
 * helper that copies raw bytes from a native pointer. Initialization receives connection settings
 * and an optional FnAppsProcessInfo callback. Each PayApp* call takes a FnPayAppTrxEnd delegate
 * whose signature carries a PB_TRX_STATUS and a PB_PAYAPP_TRXEND record, while the call itself
 * returns a PB_FN_RES code. Every import and struct uses CharSet.Unicode, so strings cross the
 * boundary as UTF-16.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace TerminalPepAPI
{
    public class PosBridgeApi
    {
        /// <summary>
        /// Sequential layout makes this field order the binary layout the native side reads, so
        /// fields must not be reordered or resized. ByValTStr SizeConst counts characters including
        /// the terminating null, so currency_code holds at most 3 characters and fee_description at
        /// most 20.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PB_PAYAPP_DCC_DATA
        {
            /// <summary>
            /// A bool field inside a struct marshals by default as a 4-byte Win32 BOOL, not a
            /// single byte.
            /// </summary>
            public bool is_dcc_transaction;
            public uint currency_amount;
            public uint decimal_digits;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)] public string currency_code;
            public float currency_rate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)] public string fee_description;
            public uint decision_timeout;
            public uint decision_id;
        }
        /// <summary>
        /// With default packing, 2 bytes of padding follow the 16-bit tag, so length starts at
        /// offset 4. The value field is a native pointer whose bytes can be copied with
        /// GetPointerData(value, length).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PB_PAYAPP_ADDITIONAL_DATA
        {
            public UInt16 tag;
            public int length;
            public IntPtr value;
        }
        /// <summary>
        /// This is the immediate result of each imported call, separate from the PB_TRX_STATUS
        /// passed to a FnPayAppTrxEnd callback. PB_FR_OK is 0.
        /// </summary>
        public enum PB_FN_RES
        {
            PB_FR_OK = 0,
            PB_FR_TIMEOUT = 1,
            PB_FR_POS_BROKEN_DATA = 2,
            PB_FR_POS_BINDED = 3,
            PB_FR_INCORRECT_PARAMS = 4,
            PB_FR_RESOURCES_ERROR = 8,
            PB_FR_ERROR = 9,
            PB_FR_NOINIT = 10
        }

        /// <summary>
        /// Values 0 to 3 are the only PB_TS_OK names, and every other member starts at 16. A check
        /// of (int)status &lt;= 3 therefore identifies an OK variant.
        /// </summary>
        public enum PB_TRX_STATUS
        {
            PB_TS_OK = 0,
            PB_TS_OK_WAIT_FOR_CONFIRM = 1,
            PB_TS_OK_WAIT_FOR_OPERATOR_DECISION = 2,
            PB_TS_OK_REPORT_DATA = 3,
            PB_TS_REJECTED_BY_HOST = 16,
            PB_TS_REJECTED_INCORRECT_DATA = 17,
            PB_TS_REJECTED_UNSPECIFIED_REASON = 18,
            PB_TS_REJECTED_LAST_TRX_UNAPPROVED = 19,
            PB_TS_REJECTED_CB_UNSUPPORTED = 20,
            PB_TS_REJECTED_INSUFFICIENT_PARAMS = 21,
            PB_TS_REJECTED_INCORRECT_PAYMENT_TYPE = 22,
            PB_TS_REJECTED_UNSUCCESFUL_PAYMENT = 23,
            PB_TS_UNSUFFIFCIENT_FUNDS = 24,
            PB_TS_CARD_EXPIRED = 25,
            PB_TS_CARD_ERROR = 32,
            PB_TS_PIN_UNAUTHORIZED = 33,
            PB_TS_CARD_UNSUPPORTED = 34,
            PB_TS_NO_PAPER_IN_PRINTER = 35,
            PB_TS_SESSION_KEY_HAS_NOT_SET = 36,
            PB_TS_INTERNAL_OPERATION_ERROR = 37,
            PB_TS_CANCELLED_BY_USER = 64,
            PB_TS_TIMEOUT = 65,
            PB_TS_EOD_REPORT_DOES_NOT_FETCHED = 66,
            PB_TS_FUNCTION_NOT_SUPPORTED = 67,
            PB_TS_UNDEFINIED = 128,
            PB_TS_GENERAL_ERROR = 129
        }
        /// <summary>
        /// Selects the terminal application for ConnectionTest and is reported to the
        /// FnAppsProcessInfo callback; no member has the value 0x03.
        /// </summary>
        public enum PB_POS_APPS
        {
            PB_PA_TRMMGR = 0x00,
            PB_PA_PAYOPT = 0x01,
            PB_PA_UTAOPT = 0x02,
            PB_PA_EVOPT = 0x04,
            PB_PA_BILLOPT = 0x05,
            PB_PA_DEVSRV = 0x06,
            PB_PA_LOYOPT = 0x07,
            PB_PA_BILLBB = 0x08,
            PB_PA_COUPAPP = 0x09,
            PB_PA_GIFTAPP = 0x0A
        }
        public enum PB_PAYMENT_METHOD
        {
            PB_PM_CASH = 0x01,
            PB_PM_CARD = 0x02,
            PB_PM_CASH_OR_CARD = 0x03
        }
        public enum PB_PAYAPP_TRXTYPE
        {
            PB_PT_SELL = 0x01,
            PB_PT_REVERSAL = 0x02,
            PB_PT_REFUND = 0x03,
            PB_PT_CASH = 0x04,
            PB_PT_PREAUTH = 0x05,
            PB_PT_PREAUTH_COMPLETION = 0x06,
            PB_PT_SELL_CB = 0x08,
            PB_PT_READ_CARD_DATA = 0x3C,
            PB_PT_EOD_REPORT = 0x46,
            PB_PT_TRX_REPORT = 0x47,
            PB_PT_EOD_REQUEST = 0x48
        }
        public enum PB_PAYAPP_AUTH_MODE
        {
            PB_AM_ONLINE = 0x01,
            PB_AM_OFFLINE = 0x03,
            PB_AM_REFERRAL = 0x04
        }
        public enum PB_PAYAPP_CARD_HOLDER_AUTH_ENTITY
        {
            PB_CHAE_NOT_AUTHENTICATED = 0x00,
            PB_CHAE_ICC = 0x01,
            PB_CHAE_AUTHORISING_AGENT = 0x03,
            PB_CHAE_MERCHANT = 0x04,
            PB_CHAE_OTHER = 0x05
        }
        public enum PB_PAYAPP_CARD_DATA_INPUT_METHOD
        {
            PB_CDIM_MAGNETIC_STRIPE = 0x02,
            PB_CDIM_ICC = 0x05,
            PB_CDIM_MANUAL_ENTRY = 0x06,
            PB_CDIM_CONTACTLESS_ICC = 0x07,
            PB_CDIM_CONTACTLESS_MAG_STRIPE = 0x08
        }
        public enum PB_PAYAPP_CARD_HOLDER_AUTH_METHOD
        {
            PB_CHAM_NOT_AUTHENTICATED = 0x00,
            PB_CHAM_PIN = 0x01,
            PB_CHAM_MANUAL_SIGNATURE = 0x05
        }
        /// <summary>
        /// Passed by value to FnPayAppTrxEnd, so it is marshaled into a managed copy when the
        /// callback is invoked. Field order and sizes are the binary contract. With null
        /// terminators counted in SizeConst, tid holds up to 8 characters, authorization_code 12,
        /// masked_pan_number 19 and card_name 32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PB_PAYAPP_TRXEND
        {
            public PB_PAYAPP_TRXTYPE trx_type;
            public uint amount;
            public uint STAN;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)] public string authorization_code;
            public int operator_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)] public string tid;
            /// <summary>
            /// The SYSTEMTIME struct is embedded inline, not held as a pointer, so its 16 bytes sit
            /// directly in this record.
            /// </summary>
            public SYSTEMTIME trx_datetime;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)] public string masked_pan_number;
            public uint amount_cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)] public string card_name;
            public PB_PAYAPP_CARD_HOLDER_AUTH_METHOD card_holder_auth_method;
            public PB_PAYAPP_CARD_DATA_INPUT_METHOD card_holder_input_method;
            public PB_PAYAPP_CARD_HOLDER_AUTH_ENTITY card_holder_auth_entity; 
            public PB_PAYAPP_AUTH_MODE auth_mode;
            public int additional_data_count;
            /// <summary>
            /// To copy the bytes behind additional_data.value, call
            /// GetPointerData(additional_data.value, additional_data.length).
            /// </summary>
            public PB_PAYAPP_ADDITIONAL_DATA additional_data;
            public PB_PAYAPP_DCC_DATA dcc_data;
        }
        /// <summary>
        /// Mirrors the Win32 SYSTEMTIME layout: eight consecutive 16-bit fields, 16 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
        /// <summary>
        /// These bit flags are combined with | and passed as the uint flags argument of the PayApp*
        /// imports. For example, PB_TF_CONTACLESS_CARD_REQUEST | PB_TF_SILENT_MODE gives 0x0011.
        /// PB_TF_DEAFULT and PB_TF_AMOUNT_EDIT_DISABLE share 0x8000, so the default value used when
        /// flags is omitted sets that same bit.
        /// </summary>
        public enum PB_APPTRX_FLAGS
        {
            PB_TF_DEAFULT = 0x8000,
            PB_TF_NONE = 0,
            PB_TF_CONTACLESS_CARD_REQUEST = 0x0001,
            PB_TF_EMV_ADDITIONAL_DATA = 0x0002,
            PB_TF_AMOUNT_EDIT_DISABLE = 0x8000,
            PB_TF_EV_HOLD_PRINTING = 0x0004,
            PB_TF_EV_RETURN_CODE = 0x0008,
            PB_TF_SILENT_MODE = 0x0010,
            PB_TF_GET_DATA_BEFORE_PRINT = 0x0020,
            PB_TF_CLOSE_AFTER_OPERATION = 0x0040,
            PB_TF_COMPATIBILITY_MODE = 0x4000
        }
        /// <summary>
        /// The DLL is located through the normal Windows DLL search the first time an import is
        /// called, so a missing file surfaces then as DllNotFoundException.
        /// </summary>
        private const string DllFileName = "PosBridge.dll";
        /// <summary>
        /// Matches the SizeConst of the tid field: 8 characters plus the null terminator.
        /// </summary>
        private const int PB_BUFFER_TID_SIZE = 9;
        /// <summary>
        /// Default operator_code for every PayApp* import when the caller passes none.
        /// </summary>
        private const int PB_NO_OPER_CODE = -1;
        /// <summary>
        /// If ProccessInfoCallback is invoked after Initialization returns, the caller must keep
        /// its own reference to that delegate, because the function pointer handed to native code
        /// does not keep the delegate alive against garbage collection.
        /// </summary>
        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES Initialization(string storage_path, string connection_params, string tid, FnAppsProcessInfo ProccessInfoCallback = null, uint transmission_timeout = 30,
           bool loging_to_file = false, uint report_data_cleaning_depth = 7);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES Synchronize();

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES Close();

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES ConnectionTest(PB_POS_APPS application, string tid = null);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES GetPosBridgeVersion(out ushort MajorVersion, out ushort MinorVersion, out ushort BuildNumber, out ushort RevisionNumber);

        /// <summary>
        /// The same delegate-lifetime rule applies to trx_end_callback in every PayApp* import:
        /// keep the delegate referenced until the callback has fired. Omitted arguments default to
        /// cb_amount 0, flags 0x8000 and operator_code -1.
        /// </summary>
        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppSell(FnPayAppTrxEnd trx_end_callback, uint amount, uint cb_amount = 0,
          string payment_title = null, uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        /// <summary>
        /// The STAN argument has the same uint type as the STAN field reported in PB_PAYAPP_TRXEND.
        /// </summary>
        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppReversal(FnPayAppTrxEnd trx_end_callback, uint amount, uint STAN, 
           uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppRefund(FnPayAppTrxEnd trx_end_callback, uint amount, 
         uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppPreAuth(FnPayAppTrxEnd trx_end_callback, uint amount,
          uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        /// <summary>
        /// The auth_code argument pairs with authorization_code in PB_PAYAPP_TRXEND, which holds at
        /// most 12 characters.
        /// </summary>
        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppPreAuthCompletion(FnPayAppTrxEnd trx_end_callback, uint amount, string auth_code, uint STAN,
          uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppCash(FnPayAppTrxEnd trx_end_callback, uint amount, uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        [DllImport(DllFileName, CharSet = CharSet.Unicode)]
        public static extern PB_FN_RES PayAppReadCardData(FnPayAppTrxEnd trx_end_callback, uint flags = (uint)PB_APPTRX_FLAGS.PB_TF_DEAFULT, int operator_code = PB_NO_OPER_CODE);

        /// <summary>
        /// The phase_description argument is marshaled from a native null-terminated UTF-16 string
        /// into a new managed string on every call.
        /// </summary>
        public delegate void FnAppsProcessInfo(PB_POS_APPS application, uint phase_id,
           [MarshalAs(UnmanagedType.LPWStr)] string phase_description);
        public delegate void FnPayAppTrxEnd(PB_TRX_STATUS trx_status, PB_PAYAPP_TRXEND trx_details);

        /// <summary>
        /// Copies size bytes starting at _data into a newly allocated array; for example, size 4
        /// yields a 4-byte array. Size 0 returns an empty array, and a negative size throws
        /// OverflowException from the allocation. _data must point to at least size readable bytes.
        /// </summary>
        public static byte[] GetPointerData(IntPtr _data, int size)
        {
            byte[] data = new byte[size];
            Marshal.Copy(_data, data, 0, data.Length);
            return data;
        }
    }
}
