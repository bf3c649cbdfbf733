/*
 * Gives fixed names to the integer codes used for events, errors, keys, hardware types, capture
 * settings, RFID files, self-tests, power state and document types. Every enum has an int base,
 * either declared or by default, so a value can be cast to and from int. Such a cast never checks
 * that the number matches a named member. Some enums hold single bits that combine with | and are
 * tested with &. One packs two fields that are read through masks, and the rest are plain codes
 * compared with ==. There are no methods, shared state or call order.
 */
#nullable enable


namespace pr
{
    /// <summary>
    /// The PR_ET_ members are single bits (1, 2, 4, 8) that can be ORed into a mask, while the
    /// PR_EV_ members are plain codes grouped by hundreds: 101–107, 201–205 and 301–306. Both kinds
    /// live in one enum, so a holder of a PR_EVENT must know from context which kind it has.
    /// </summary>
    public enum PR_EVENT : int
    {
        PR_ET_LED = 0x00000001,
        PR_ET_CAPTURE = 0x00000002,
        PR_ET_IO = 0x00000004,
        PR_ET_RFID = 0x00000008,
        /// <summary>
        /// This shares the value 1 with PR_ET_LED, which C# allows. A raw 1 therefore maps to two
        /// names, and ToString on it may return either one, so compare values rather than names.
        /// </summary>
        PR_EV_UVLEDWARMING = 1,

        PR_EV_PAGECAPTURED = 101,
        PR_EV_IMAGECAPTURED = 102,
        PR_EV_CAPTURESTARTED = 103,
        PR_EV_NOIMAGEINFO = 104,
        PR_EV_DOCFRAMEFOUND = 105,
        PR_EV_FGCAP = 106,
        PR_EV_PREVIEWCAPTURED = 107,

        PR_EV_MOTIONDETECTION = 201,
        PR_EV_BUTTON = 202,
        PR_EV_POWER = 203,
        PR_EV_CONNECTION = 204,
        PR_EV_DEVICE_UPDATE = 205,

        PR_EV_RFAUTH_BEGIN = 301,
        PR_EV_RFAUTH_WAIT4INPUT = 302,
        PR_EV_RFAUTH_DONE = 303,
        PR_EV_RFFILE_BEGIN = 304,
        PR_EV_RFFILE_DONE = 305,
        PR_EV_RFFILE_CHECKED = 306,
    };

    /// <summary>
    /// All five codes are written in hex, share the upper digits 0x20088 and differ only in the low
    /// bits. Each is below int.MaxValue, so it fits the int base without going negative. A cast
    /// from any other int still succeeds and yields an unnamed value, so a switch over these needs
    /// a default branch.
    /// </summary>
    public enum PR_ERROR_CODES : int
    {
        PR_ECAPTURE = 0x20088001,
        PR_EWEAKDEV = 0x20088005,
        PR_CERT_EXPIRED = 0x20088030,
        PR_CERT_REVOKED = 0x20088031,
        PR_ECHECK = 0x20088032,
    };

    /// <summary>
    /// These are identifiers, not bits. 0x10101 &amp; 0x10110 is 0x10100, which is non-zero, so a
    /// mask test would wrongly match one key against the other; compare them with ==.
    /// </summary>
    public enum PR_KEY_CODE : int
    {
        PR_KEY_POWER = 0x10101,
        PR_KEY_START = 0x10110,
    };

    /// <summary>
    /// Zero is PR_KEY_UNKNOWN, which is also default(PR_KEY_STATE). A field that was never assigned
    /// therefore reads as unknown rather than as pressed or released.
    /// </summary>
    public enum PR_KEY_STATE : int
    {
        PR_KEY_UNKNOWN = 0,
        PR_KEY_PRESSED = 1,
        PR_KEY_RELEASED = 2,
        PR_KEY_NOKEY = 3,
    };

    /// <summary>
    /// Only the first member has an explicit value, and each later one is one more than the
    /// previous. PR_HW_SCANNER is 1 and PR_HW_MAGNETICREADER is 4. Inserting or reordering members
    /// would renumber everything after the change.
    /// </summary>
    public enum PR_HWTYPE : int
    {
        PR_HW_IO = 0,
        PR_HW_SCANNER,
        PR_HW_RFIDREADER,
        PR_HW_CONTACTREADER,
        PR_HW_MAGNETICREADER
    };

    public enum PR_IMAGE_TYPE : int
    {
        PR_IT_ORIGINAL = 0,
        PR_IT_DOCUMENT = 1,
        PR_IT_PREVIEW = 2,
        PR_IT_FINGER = 3,
    };

    /// <summary>
    /// The non-zero members are separate bits (1, 2, 4), and PR_FRMODE_NULL is the empty set. The
    /// enum has no [Flags] attribute, so PR_FRMODE_PREVIEWLIGHT | PR_FRMODE_UVLEDWARMING gives 3
    /// and prints as "3", not as the two names.
    /// </summary>
    public enum PR_FREERUNMODE : int
    {
        PR_FRMODE_NULL = 0,
        PR_FRMODE_PREVIEWLIGHT = 0x0001,
        PR_FRMODE_UVLEDWARMING = 0x0002,
        PR_FRMODE_TESTDOCUMENT = 0x0004,
    };

    public enum PR_USAGEMODE : int
    {
        PR_UMODE_DISCONNECT = 0,
        PR_UMODE_NORMAL_USE = 0x0001,
        PR_UMODE_FULL_CONTROL = 0x0002,
    };

    /// <summary>
    /// No base type is declared, so it defaults to int. PR_FG_SCAN_ROLLED (0x0001) and
    /// PR_FG_SCAN_ACCUMULATED (0x1000) share no bits, while PR_FG_SCAN_LIVE is zero and equals
    /// default.
    /// </summary>
    public enum PR_FINGER_IMPRESSION_TYPE
    {
        PR_FG_SCAN_LIVE = 0,
        PR_FG_SCAN_ROLLED = 0x0001,
        PR_FG_SCAN_ACCUMULATED = 0x1000
    };

    /// <summary>
    /// Values run without gaps from 0x0 to 0xF, so every defined member fits in four bits.
    /// PR_FG_UNKNOWN is zero and is the default.
    /// </summary>
    public enum PR_FINGER_POSITION
    {
        PR_FG_UNKNOWN = (0x0000),
        PR_FG_RIGHT_THUMB = (0x0001),
        PR_FG_RIGHT_INDEX = (0x0002),
        PR_FG_RIGHT_MIDDLE = (0x0003),
        PR_FG_RIGHT_RING = (0x0004),
        PR_FG_RIGHT_LITTLE = (0x0005),
        PR_FG_LEFT_THUMB = (0x0006),
        PR_FG_LEFT_INDEX = (0x0007),
        PR_FG_LEFT_MIDDLE = (0x0008),
        PR_FG_LEFT_RING = (0x0009),
        PR_FG_LEFT_LITTLE = (0x000A),
        PR_FG_PLAIN_RIGHT_THUMB = (0x000B),
        PR_FG_PLAIN_LEFT_THUMB = (0x000C),
        PR_FG_PLAIN_RIGHT_4FINGERS = (0x000D),
        PR_FG_PLAIN_LEFT_4FINGERS = (0x000E),
        PR_FG_PLAIN_THUMBS = (0x000F),
    };

    /// <summary>
    /// The values are not contiguous: 0 to 6, then 16, 17, 19 and 21. A cast from 7, 18 or 20
    /// produces an unnamed value, so Enum.IsDefined is needed to reject such input.
    /// </summary>
    public enum PR_LIGHT
    {
        PR_LIGHT_OFF = (0),
        PR_LIGHT_WHITE = (1),
        PR_LIGHT_INFRA = (2),
        PR_LIGHT_UV = (3),
        PR_LIGHT_COAXIAL = (4),
        PR_LIGHT_KINEGRAM = (5),
        PR_LIGHT_PHOTO = (6),
        PR_LIGHT_BLUE = (16),
        PR_LIGHT_RED = (17),
        PR_LIGHT_CLEANUV = (19),
        PR_LIGHT_CLEANOVD = (21),
    };

    /// <summary>
    /// Each member is one bit, so several alerts can be reported in one int. For example,
    /// PR_OQA_CHARSIZE | PR_OQA_CONTRAST is 0x0014, and (value &amp; PR_OQA_CONTRAST) != 0 picks
    /// out one alert. Bit 0x0080 is left unnamed between the character group and the row group.
    /// </summary>
    public enum PR_OCR_QUALITY_ALERT : int
    {
        PR_OQA_CHARPOSITION = 0x0001,
        PR_OQA_CHARDISTANCE = 0x0002,
        PR_OQA_CHARSIZE = 0x0004,
        PR_OQA_CHARROTATION = 0x0008,
        PR_OQA_CONTRAST = 0x0010,
        PR_OQA_SPARE = 0x0020,
        PR_OQA_ERZ = 0x0040,
        PR_OQA_ROWPOSITION = 0x0100,
        PR_OQA_ROWDISTANCE = 0x0200,
        PR_OQA_ROWSIZE = 0x0400,
        PR_OQA_ROWROTATION = 0x0800,
        PR_OQA_SHAPE = 0x1000,
    };

    /// <summary>
    /// PR_PROP_TYPE_GENERAL and PR_PROP_TYPE_COMPOSITE differ in their upper bits. The four
    /// 0xF1000x members carry COMPOSITE's upper bits: 0xF10003 &amp; 0xFF0000 is 0xF10000. The
    /// small values 1, 2 and 3 sit beside PR_PROP_TYPE_BASE at zero and share none of those upper
    /// bits.
    /// </summary>
    public enum PR_PROP_TYPE : int
    {
        PR_PROP_TYPE_BASE = 0x0,
        PR_PROP_TYPE_GENERAL = 0xF00000,
        PR_PROP_TYPE_COMPOSITE = 0xF10000,
        PR_PROP_TYPE_BARCODE_TYPE = 1,
        PR_PROP_TYPE_RFID_FILES = 2,
        PR_PROP_TYPE_CONFIDENCE = 3,
        PR_PROP_TYPE_FACIAL_RECORD_HEADER = 0xF10001,
        PR_PROP_TYPE_FACIAL_INFORMATION = 0xF10002,
        PR_PROP_TYPE_FEATURE_POINTS = 0xF10003,
        PR_PROP_TYPE_IMAGE_INFORMATION = 0xF10004,
    };

    /// <summary>
    /// For the DG members the value equals the number in the name: PR_RFID_EF_DG11 is 0x0B, which
    /// is 11. The single-byte identifiers stop at 0x10 and resume at 0x1C.
    /// </summary>
    public enum PR_RFID_FILES : int
    {
        PR_RFID_EF_COM = 0x00,
        PR_RFID_EF_DG1 = 0x01,
        PR_RFID_EF_DG2 = 0x02,
        PR_RFID_EF_DG3 = 0x03,
        PR_RFID_EF_DG4 = 0x04,
        PR_RFID_EF_DG5 = 0x05,
        PR_RFID_EF_DG6 = 0x06,
        PR_RFID_EF_DG7 = 0x07,
        PR_RFID_EF_DG8 = 0x08,
        PR_RFID_EF_DG9 = 0x09,
        PR_RFID_EF_DG10 = 0x0A,
        PR_RFID_EF_DG11 = 0x0B,
        PR_RFID_EF_DG12 = 0x0C,
        PR_RFID_EF_DG13 = 0x0D,
        PR_RFID_EF_DG14 = 0x0E,
        PR_RFID_EF_DG15 = 0x0F,
        PR_RFID_EF_DG16 = 0x10,
        PR_RFID_EF_CARD_ACCESS = 0x1C,
        PR_RFID_EF_CARD_SECURITY = 0x1D,
        PR_RFID_EF_CVCA = 0x1E,
        PR_RFID_EF_SOD = 0x1F,
        PR_RFID_CF_DS = 0x20,
        PR_RFID_CF_CSCA = 0x21,
        /// <summary>
        /// The two negative members lie outside the 0x00–0x21 and 1000+ ranges, so no file
        /// identifier in those ranges can be mistaken for them.
        /// </summary>
        PR_RFID_EF_SEL = (-2),
        PR_RFID_EF_ALL = (-1),

        /// <summary>
        /// A second, decimal range starting at 1000 runs without gaps to 1013. It is kept clear of
        /// the single-byte identifiers above, so one int can hold either kind without collision.
        /// </summary>
        PR_RFID_GENERAL_DATA = 1000,
        PR_RFID_PERSONAL_DETAILS = 1001,
        PR_RFID_ISSUER_DETAILS = 1002,
        PR_RFID_PORTRAIT = 1003,
        PR_RFID_SIGNATURE = 1004,
        PR_RFID_FACE = 1005,
        PR_RFID_FINGER = 1006,
        PR_RFID_IRIS = 1007,
        PR_RFID_OTHER_BIOMETRIC_DATA = 1008,
        PR_RFID_DOMESTIC_DATA = 1009,
        PR_RFID_AA_DATA = 1010,
        PR_RFID_ANY_FACE = 1011,
        PR_RFID_TOCFILE = 1012,
        PR_RFID_EAP_DATA = 1013,
    };

    /// <summary>
    /// PR_RFID_SECTOR_ADDRESS is the union of the other two: 0x40000000 | 0x20000000 is 0x60000000.
    /// A test such as (x &amp; PR_RFID_MEMORY_ADDRESS) != 0 is therefore also true for sector
    /// addressing. To tell the three apart, mask with 0x60000000 and compare the result with ==.
    /// </summary>
    public enum PR_RFID_MEMOPTS : int
    {
        PR_RFID_MEMORY_ADDRESS = 0x40000000,
        PR_RFID_BLOCK_ADDRESS = 0x20000000,
        PR_RFID_SECTOR_ADDRESS = 0x60000000,
    };

    public enum PR_SELFTEST_ELEMENTS : int
    {
        /// <summary>
        /// PRV_SELFTESTLIST holds the base value with a zero low part. Each element adds 1 to 10 in
        /// the low byte, so PRV_ST_THERMOMETER is 0x57000000 + 0x0A.
        /// </summary>
        PRV_SELFTESTLIST = 0x57000000,
        PRV_ST_OVERALL_RESULT = 0x57000001,
        PRV_ST_DEVICE_COMM = 0x57000002,
        PRV_ST_RFID_COMM = 0x57000003,
        PRV_ST_CALIBRATED = 0x57000004,
        PRV_ST_SENSOR_COMM = 0x57000005,
        PRV_ST_SENSOR_BUS = 0x57000006,
        PRV_ST_LIGHT_SWITCH = 0x57000007,
        PRV_ST_LIGHT_BLOWOUT = 0x57000008,
        PRV_ST_NNC = 0x57000009,
        PRV_ST_THERMOMETER = 0x5700000A,
    };

    public enum PR_SELFTEST_RESULT : int
    {
        /// <summary>
        /// Zero is PR_ST_RESULT_OK, which is also default(PR_SELFTEST_RESULT). A result field that
        /// was never filled in would therefore read as OK.
        /// </summary>
        PR_ST_RESULT_OK = 0,
        PR_ST_RESULT_SKIPPED = 1,
        PR_ST_RESULT_UNKNOWN = 2,
        PR_ST_RESULT_FAILED = 3,
    };

    /// <summary>
    /// Although the values are written in hex, they count 0 to 3 and are not flags.
    /// PR_TDM_DELAYEDHARDWARE (3) equals COMBINEDMOVEABLE | FORCEDSOFTWARE, so test these with ==
    /// and never with &amp;.
    /// </summary>
    public enum PR_TESTDOCMODE : int
    {
        PR_TDM_COMBINED = 0,
        PR_TDM_COMBINEDMOVEABLE = 0x0001,
        PR_TDM_FORCEDSOFTWARE = 0x0002,
        PR_TDM_DELAYEDHARDWARE = 0x0003
    };

    /// <summary>
    /// Unlike the enum above, the non-zero members here are distinct bits (1, 2, 4), and PR_TD_OUT
    /// is zero.
    /// </summary>
    public enum PR_TESTDOC : int
    {
        PR_TD_OUT = 0,
        PR_TD_MOVE = 0x0001,
        PR_TD_NOMOVE = 0x0002,
        PR_TD_IN = 0x0004
    };

    /// <summary>
    /// Every value fits in one byte, from 0 to 0xFF. The four colour members 0x81–0x84 all have the
    /// 0x80 bit set with low values 1 to 4, while PR_SLC_OG and PR_SLC_ORG lack that bit. These are
    /// distinct codes compared with ==.
    /// </summary>
    public enum PR_STATUS_LED_COLOR : int
    {
        PR_SLC_OFF = 0,
        PR_SLC_OG = 2,
        PR_SLC_ORG = 3,
        PR_SLC_SYSTEM = 0x10,
        PR_SLC_GREEN = 0x81,
        PR_SLC_RED = 0x82,
        PR_SLC_ORANGE = 0x83,
        PR_SLC_BLUE = 0x84,
        PR_SLC_AUTO = (0xAC),
        PR_SLC_ANY = 0xFF,
    };

    /// <summary>
    /// Members count 1 to 3 by implicit increment. No member is zero, so default(PR_REQ_AUTH) is an
    /// unnamed value and a field left unset matches none of them.
    /// </summary>
    public enum PR_REQ_AUTH : int
    {
        PR_REQ_MIN_AUTH = 1,
        PR_REQ_OPT_AUTH,
        PR_REQ_MAX_AUTH,
    };

    /// <summary>
    /// This also starts at 1 and counts up to PR_PACE_PW_PUK = 4. Zero, the default, has no name.
    /// </summary>
    public enum PR_PACE_PASSWORD : int
    {
        PR_PACE_PW_MRZ = 1,
        PR_PACE_PW_CAN,
        PR_PACE_PW_PIN,
        PR_PACE_PW_PUK,
    };

    /// <summary>
    /// The two members are single high bits, and combined they give 0x30000000.
    /// </summary>
    public enum PR_PAGELIGHT_PROP : int
    {
        PR_CAPTURE_CONTINUOUS = 0x10000000,
        PR_APPEND_PAGELIGHTS = 0x20000000,
    };

    /// <summary>
    /// One int packs two fields: the battery state in bits 0xF0 and the power state in bits 0x0F.
    /// For a value of 0x12, the &amp; with PR_BATTERY_MASK gives 0x10 (PR_BATTERY_AVAILABLE) and
    /// the &amp; with PR_PWR_MASK gives 0x02 (PR_PWR_ON). Comparing the whole value against a
    /// member is wrong unless the other field is zero. PR_BATTERY_UNAVAILABLE and PR_PWR_UNKNOWN
    /// are both 0, so ToString on 0 may print either.
    /// </summary>
    public enum PR_POWER_STATE : int
    {
        PR_BATTERY_MASK = 0x000000f0,
        PR_BATTERY_UNAVAILABLE = 0x00000000,
        PR_BATTERY_AVAILABLE = 0x00000010,
        PR_BATTERY_UNKNOWN = 0x00000020,

        PR_PWR_MASK = 0x0000000f,
        PR_PWR_UNKNOWN = 0x00000000,
        PR_PWR_OFF = 0x00000001,
        PR_PWR_ON = 0x00000002,
        PR_PWR_DATA = 0x00000003,
    };

    /// <summary>
    /// The values are written as negative decimals, so they are compared as whole codes with ==.
    /// Related members sit close together, for example the three SELFCHK codes, which lie within
    /// four of each other.
    /// </summary>
    public enum PR_VAR_CHECKINGS : int
    {
        PRV_CHK_MISSING = -804782077,
        PRV_CHK_SELFCHK_OK = -804782064,
        PRV_CHK_SELFCHK_INVALID = -804782062,
        PRV_CHK_SELFCHK_FALIED = -804782061,
        PRV_CHK_FORMAT_OK = -804782048,
        PRV_CHK_FORMAT_INVALID = -804782045,
        PRV_CHK_DATE_OK = -804782032,
        PRV_CHK_DATE_INVALID = -804782030,
        PRV_CHK_DATE_EXPIRED = -804782029,
        PRV_CHK_REVOKED = -804782013,
    };

    /// <summary>
    /// Values are not in source order; PR_DOC_IDFRA = 5 comes after PR_DOC_EMRTD = 18. The compiler
    /// accepts duplicate values silently, so a new member needs its number checked against the
    /// whole list, not just its neighbours. PR_DOC_UNKNOWN is zero and is the default.
    /// </summary>
    public enum PR_DOCUMENT : int
    {
        PR_DOC_UNKNOWN = 0,

        PR_DOC_PASSPORT = 1,
        PR_DOC_IDCARD = 2,
        PR_DOC_IDCARD2 = 3,

        PR_DOC_VISA = 4,
        PR_DOC_IDCARDPRE = 6,

        PR_DOC_EMRTD = 18,

        PR_DOC_IDFRA = 5,
        PR_DOC_IDSVK1B = 7,
        PR_DOC_DLAAMVA = 8,
        PR_DOC_IDBEL3B = 9,
        PR_DOC_DLCHEB = 10,
        PR_DOC_IDCIV = 11,
        PR_DOC_FTCARD = 12,
        PR_DOC_BPIATA = 13,
        PR_DOC_IDCARDO2 = 14,
        PR_DOC_IDCARDO3 = 15,
        PR_DOC_IDLC = 16,

        PR_DOC_MAIL = 17,

        PR_DOC_EID = 19,
        PR_DOC_ESIGN = 20,
        PR_DOC_NFC = 21,
        PR_DOC_EDL = 22,

        /// <summary>
        /// From here values fall into blocks by hundred, such as 101–123 and 201–210. Within a
        /// block the order of lines still does not follow the numbers.
        /// </summary>
        PR_DOC_ACHUN = 101,

        PR_DOC_DLHUNF = 103,
        PR_DOC_DLHUNB = 104,

        PR_DOC_IDHUNF = 105,
        PR_DOC_IDHUNB = 106,
        PR_DOC_E111HUNB = 111,
        PR_DOC_HICHUNO = 112,
        PR_DOC_IDHUNO = 107,
        PR_DOC_DLHEUF = 108,
        PR_DOC_DLHEUB = 109,
        PR_DOC_PPHUN = 110,
        PR_DOC_PNOCARD_HUN = 102,
        PR_DOC_HICHUNO2 = 114,
        PR_DOC_HICHUNO3 = 115,
        PR_DOC_PPHUN1 = 116,
        PR_DOC_PNOCARD_HUN1 = 117,
        PR_DOC_PPHUN2 = 118,
        PR_DOC_IDHUN2F = 119,
        PR_DOC_IDHUN2B = 120,
        PR_DOC_PNOCARD_HUN2 = 121,
        PR_DOC_DLHUN2F = 122,
        PR_DOC_DLHUN2B = 123,
        PR_DOC_E111HUNB2 = 113,
        PR_DOC_IDESPF = 201,
        PR_DOC_IDESPB = 202,
        PR_DOC_IDESPBO = 203,
        PR_DOC_IDESPFORF1 = 204,
        PR_DOC_IDESPFORB1 = 205,
        PR_DOC_IDESPFORF2 = 206,
        PR_DOC_IDESPFORB2 = 207,
        PR_DOC_IDESPF2 = 208,
        PR_DOC_IDESPB2 = 209,
        PR_DOC_DLESPF = 210,
        PR_DOC_POSTAL_CHEQUE = 301,
        PR_DOC_E111_5RF = 401,
        PR_DOC_E111_4RF = 402,
        PR_DOC_PPIND = 501,
        PR_DOC_PPSGP_P = 502,
        PR_DOC_PPSGP_PA = 503,
        PR_DOC_PPSGP_BIO = 504,
        PR_DOC_IDSGPF1 = 505,
        PR_DOC_ALB_DLF = 601,
        PR_DOC_MEX_CREDF = 701,
        PR_DOC_MEX_CREDB = 702,
        PR_DOC_MEX_CRED1F = 703,
        PR_DOC_MEX_CRED2F = 704,
        PR_DOC_MEX_CRED0F = 705,
        PR_DOC_IDHKG = 801,
        PR_DOC_IDCHN = 802,
        PR_DOC_HKMP = 803,
        PR_DOC_HKIDC = 804,
        PR_DOC_IDHKGO = 805,
        PR_DOC_CHNKE = 806,
        PR_DOC_CHNOWP = 807,
        PR_DOC_CHNHVP = 808,
        PR_DOC_MOADC = 809,
        PR_DOC_CHNPP = 810,
        PR_DOC_MCSIDC = 811,
        PR_DOC_CHNEEP = 812,
        PR_DOC_CHNPP1 = 813,
        PR_DOC_HKGMTP1 = 814,
        PR_DOC_HKGMTP2 = 815,
        PR_DOC_CHNPP0 = 816,
        PR_DOC_CHNPS = 817,
        PR_DOC_CHNPT = 818,
        PR_DOC_MCSIDCF = 819,
        PR_DOC_CHNHRP = 820,
        PR_DOC_IDMACF821 = 821,
        PR_DOC_IDMACB822 = 822,
        PR_DOC_IDRSA1 = 901,
        PR_DOC_IDRSA2 = 902,
        PR_DOC_DLNLDF = 1001,
        PR_DOC_DLNLDB = 1002,
        PR_DOC_DLNLDO = 1003,
        PR_DOC_IDNLDF = 1004,
        PR_DOC_IDNLDB = 1005,
        PR_DOC_NDLNLDF = 1006,
        PR_DOC_NDLNLDB = 1007,
        PR_DOC_DLNLDO2 = 1008,
        PR_DOC_DLAUSWAF = 1101,
        PR_DOC_DLAUSNSW1 = 1102,
        PR_DOC_DLAUSNSW2 = 1103,
        PR_DOC_DLAUSVF = 1104,
        PR_DOC_PAAUSWAF = 1105,
        PR_DOC_DLAUSVPF = 1106,
        PR_DOC_DLAUSV1F = 1107,
        PR_DOC_DLAUSV1PF = 1108,
        PR_DOC_PCAUSNSW = 1109,
        PR_DOC_DLAUSNT1 = 1110,
        PR_DOC_DLAUSNT2 = 1111,
        PR_DOC_DLAUSNT1P = 1112,
        PR_DOC_DLAUSSA = 1113,
        PR_DOC_PAAUSSA = 1114,
        PR_DOC_PAAUSQL = 1115,
        PR_DOC_DLAUSQL1 = 1116,
        PR_DOC_DLAUSQL2 = 1117,
        PR_DOC_DLAUSQL3 = 1118,
        PR_DOC_DLAUSWA1F = 1119,
        PR_DOC_DLAUSWA1PF = 1120,
        PR_DOC_PAAUSVF = 1121,
        PR_DOC_KPAUS = 1122,
        PR_DOC_DLAUSACTF = 1123,
        PR_DOC_PAAUSACTF = 1124,
        PR_DOC_DLAUSQL4 = 1125,
        PR_DOC_PAAUSQL2 = 1126,
        PR_DOC_PAAUSSA1 = 1161,
        PR_DOC_DLAUSSA1 = 1171,
        PR_DOC_DLAUSWA2F = 1173,
        PR_DOC_DLAUSWA2PF = 1175,
        PR_DOC_POLIDF1 = 1201,
        PR_DOC_POLIDB1 = 1202,
        PR_DOC_POLDLF1 = 1203,
        PR_DOC_POLDLFO = 1204,
        PR_DOC_POLSTCD = 1205,
        PR_DOC_SLOIDOF1 = 1301,
        PR_DOC_SLOIDOB1 = 1302,
        PR_DOC_SLOIDF1 = 1303,
        PR_DOC_SLOIDFO = 1304,
        PR_DOC_HRVIDF1 = 1401,
        PR_DOC_HRVIDB1 = 1402,
        PR_DOC_HRVIDF2 = 1403,
        PR_DOC_HRVIDB2 = 1404,
        PR_DOC_DLSAU = 1501,
        PR_DOC_RPSAU = 1502,
        PR_DOC_LCUAE = 1503,
        PR_DOC_RPUAE = 1504,
        PR_DOC_RPSAU2 = 1505,
        PR_DOC_DLGBR1F = 1601,
        PR_DOC_DLGBR2F = 1602,
        PR_DOC_DLPGBR1F = 1603,
        PR_DOC_CZEPPD = 2001,
        PR_DOC_GERPPD = 2002,
        PR_DOC_UKPP = 2003,
        PR_DOC_NLDPP = 2004,
        PR_DOC_NLDPPD = 2005,
        PR_DOC_PORPP = 2006,
        PR_DOC_SWEPPE = 2007,
        PR_DOC_SWEPP = 2008,
        PR_DOC_UKTD = 2009,
        PR_DOC_FINPPS = 2010,
        PR_DOC_FINPP = 2011,
        PR_DOC_FINPPD = 2012,
        PR_DOC_FRAPP = 2013,
        PR_DOC_FRAPPO = 2014,
        PR_DOC_RUSPPS = 2015,
        PR_DOC_RUSPPD = 2016,
        PR_DOC_TWNPP = 2017,
        PR_DOC_PAKPP = 2018,
        PR_DOC_CZEPP0 = 2020,
        PR_DOC_DNKPP = 2021,
        PR_DOC_ITAPP = 2022,
        PR_DOC_JPNPP1 = 2023,
        PR_DOC_KORPP = 2024,
        PR_DOC_NORPP1 = 2026,
        PR_DOC_POLPPS = 2027,
        PR_DOC_USAPP = 2028,
        PR_DOC_AUTPP = 2029,
        PR_DOC_BELPP = 2030,
        PR_DOC_SVKPPD = 2031,
        PR_DOC_GERPP = 2032,
        PR_DOC_BGRPP = 2033,
        PR_DOC_ESTPP = 2034,
        PR_DOC_SVNPP = 2035,
        PR_DOC_ESPPP = 2036,
        PR_DOC_IRLPP = 2037,
        PR_DOC_LTUPP = 2039,
        PR_DOC_LUXPP = 2040,
        PR_DOC_LVAPP = 2041,
        PR_DOC_MLTPP1 = 2042,
        PR_DOC_ROUPP1 = 2043,
        PR_DOC_POLPP1 = 2044,
        PR_DOC_RUSPP = 2045,
        PR_DOC_CZEPPA = 2047,
        PR_DOC_ARHPP = 2049,
        PR_DOC_EGYPP = 2050,
        PR_DOC_MYSPP = 2051,
        PR_DOC_OMNPP = 2052,
        PR_DOC_SAUPPP = 2054,
        PR_DOC_ANDPP = 2055,
        PR_DOC_ALBPP = 2056,
        PR_DOC_BIHPPD = 2057,
        PR_DOC_BLRPP = 2058,
        PR_DOC_CHEPP1 = 2059,
        PR_DOC_CYPPP1 = 2060,
        PR_DOC_BIHPPS = 2061,
        PR_DOC_DNKPPFI = 2062,
        PR_DOC_HRVPPS = 2063,
        PR_DOC_DNKPPT = 2064,
        PR_DOC_ISLPP1 = 2065,
        PR_DOC_LVAPPS = 2066,
        PR_DOC_MDVPP = 2067,
        PR_DOC_MKDPP = 2068,
        PR_DOC_MLAPP = 2069,
        PR_DOC_MKDPPS = 2070,
        PR_DOC_POLPPD = 2071,
        PR_DOC_MNEPP = 2072,
        PR_DOC_MNEPPD = 2073,
        PR_DOC_SMRPP1 = 2074,
        PR_DOC_SRBPPD = 2075,
        PR_DOC_SRBPP = 2076,
        PR_DOC_SVKPPS = 2077,
        PR_DOC_THAPP = 2078,
        PR_DOC_TWNPP0 = 2079,
        PR_DOC_ZAFPP = 2080,
        PR_DOC_ARGPP = 2081,
        PR_DOC_BRAPP1 = 2082,
        PR_DOC_VNMPP = 2083,
        PR_DOC_CANPP = 2084,
        PR_DOC_UKRPP = 2085,
        PR_DOC_GEOPP1 = 2086,
        PR_DOC_IDNPP = 2087,
        PR_DOC_NZLPP = 2092,
        PR_DOC_PHLPP = 2091,
        PR_DOC_IRQPPS = 2090,
        PR_DOC_ISRPP = 2089,
        PR_DOC_PRYPP = 2088,
        /// <summary>
        /// These two break the 20xx run. PR_DOC_SURPP is 2700 and PR_DOC_SYRPP is 2699, listed in
        /// reverse order.
        /// </summary>
        PR_DOC_SURPP = 2700,
        PR_DOC_SYRPP = 2699,
        PR_DOC_NGAPPD = 2093,
        PR_DOC_IRNPPD = 2094,
        PR_DOC_KENPP = 2095,
        PR_DOC_KORPPS = 2096,
        PR_DOC_MEXPP = 2097,
        PR_DOC_LBNPP = 2098,
        PR_DOC_GRCPP = 2038,
        PR_DOC_AUSPP = 2019,
        PR_DOC_BGRPP1 = 2099,
        PR_DOC_CZEPP1 = 2100,
        PR_DOC_ESTPP1 = 2101,
        PR_DOC_GERVS = 2102,
        PR_DOC_TUNPPDS = 2103,
        PR_DOC_TUNPP = 2104,
        PR_DOC_MARPP = 2106,
        PR_DOC_CHNPP2 = 2107,
        PR_DOC_CHNPP3 = 2108,
        PR_DOC_TURPP = 2109,
        PR_DOC_PHLPP1 = 2110,
        PR_DOC_QATPP1 = 2053,
        PR_DOC_ZAFPD = 2111,
        PR_DOC_ZAFPP1 = 2112,
        PR_DOC_ZAFPO = 2114,
        PR_DOC_ZAFPE = 2115,
        PR_DOC_ZAFPT1 = 2116,
        PR_DOC_ZAFPC = 2119,
        PR_DOC_ZAFPT = 2120,
        PR_DOC_BELVS = 2122,
        PR_DOC_NLDVS = 2125,
        PR_DOC_INDPP = 2126,
        PR_DOC_ALBPD = 2127,
        PR_DOC_ALBPS = 2128,
        PR_DOC_BFAPD = 2129,
        PR_DOC_BFAPP = 2130,
        PR_DOC_BFAPP1 = 2131,
        PR_DOC_BFAPS = 2132,
        PR_DOC_CIVPP = 2133,
        PR_DOC_CODPD = 2134,
        PR_DOC_CODPP = 2135,
        PR_DOC_CODPS = 2136,
        PR_DOC_CODPP1 = 2137,
        PR_DOC_GMBPP = 2138,
        PR_DOC_LBRPD = 2139,
        PR_DOC_LBRPP = 2140,
        PR_DOC_LBRPS = 2141,
        PR_DOC_NLDPP1 = 2142,
        PR_DOC_PANPP = 2143,
        PR_DOC_PEPP = 2144,
        PR_DOC_PEPP1 = 2145,
        PR_DOC_SMRPP2 = 2148,
        PR_DOC_HRVPD2 = 2149,
        PR_DOC_HRVPP1 = 2150,
        PR_DOC_INDPP1 = 2151,
        PR_DOC_LBRPO = 2152,
        PR_DOC_IRNPP1 = 2153,
        PR_DOC_FRAVS = 2154,
        PR_DOC_GHAPP = 2155,
        PR_DOC_HKGPP1 = 2156,
        PR_DOC_PAKPP1 = 2158,
        PR_DOC_RUSPP1 = 2159,
        PR_DOC_LKAPP = 2160,
        PR_DOC_LKAPP1 = 2161,
        PR_DOC_CHNPP4 = 2162,
        PR_DOC_THAPP1 = 2164,
        PR_DOC_IRNPS = 2165,
        PR_DOC_IRNPP = 2166,
        PR_DOC_NLDPP2 = 2167,
        PR_DOC_AUTVS = 2168,
        PR_DOC_CZEVS = 2169,
        PR_DOC_ESPVS = 2170,
        PR_DOC_FINVS = 2171,
        PR_DOC_FRAVS1 = 2172,
        PR_DOC_GBRVS = 2173,
        PR_DOC_GRCVS = 2174,
        PR_DOC_HUNVS = 2175,
        PR_DOC_ITAVS = 2176,
        PR_DOC_LTUVS = 2177,
        PR_DOC_SWEVS = 2178,
        PR_DOC_MLTVS = 2179,
        PR_DOC_NORVS = 2180,
        PR_DOC_POLVS = 2181,
        PR_DOC_SVKVS = 2182,
        PR_DOC_IRNPD = 2184,
        PR_DOC_LIEPD1 = 2445,
        PR_DOC_LIEPP = 2447,
        PR_DOC_PHLPP2 = 2567,
        PR_DOC_SVNPP1 = 2625,
        PR_DOC_LIEPP1 = 2701,
        /// <summary>
        /// From here on, most names end in the same number as their value, such as
        /// PR_DOC_IDROUF2706 = 2706. A member that copies this pattern must keep the suffix and the
        /// value equal.
        /// </summary>
        PR_DOC_IDROUF2706 = 2706,
        PR_DOC_IDCZEF2707 = 2707,
        PR_DOC_IDDEUF2710 = 2710,
        PR_DOC_IDDEUF2714 = 2714,
        PR_DOC_DLAUTF = 2716,
        PR_DOC_IDFRAF2718 = 2718,
        PR_DOC_IDFRAB2719 = 2719,
        PR_DOC_IDCZEF2759 = 2759,
        PR_DOC_DLTHAF2805 = 2805,
        PR_DOC_DLTHAF2806 = 2806,
        PR_DOC_DLTHAF2807 = 2807,
        PR_DOC_IDCZEF2874 = 2874,
        PR_DOC_IDDEUF2879 = 2879,
        PR_DOC_IDNLDF3058 = 3058,
        PR_DOC_RPNLDF3059 = 3059,
        PR_DOC_IDROUF3088 = 3088,
        PR_DOC_IDNLDB3180 = 3180,
        PR_DOC_RPNLDF3182 = 3182,
        PR_DOC_DLUSAFLF3200 = 3200,
        PR_DOC_DLUSACAF3201 = 3201,
        PR_DOC_DLUSAORF3202 = 3202,
        PR_DOC_DLUSAFLF3203 = 3203,
        PR_DOC_RPDEUF3204 = 3204,
        PR_DOC_PPOTHA3206 = 3206,
        PR_DOC_RPFRAF3207 = 3207,
        PR_DOC_RPFRAB3208 = 3208,
        PR_DOC_DLSAUF3241 = 3241,
        PR_DOC_IDIDNF3254 = 3254,
        PR_DOC_IDIDNF3255 = 3255,
        PR_DOC_IDDEUB3266 = 3266,
        PR_DOC_PPNLD3289 = 3289,
        PR_DOC_IDMYSF3300 = 3300,
        PR_DOC_DLITAF3358 = 3358,
        PR_DOC_IDSGPF3362 = 3362,
        PR_DOC_DLSGPF3363 = 3363,
        PR_DOC_IDSGPF3364 = 3364,
        PR_DOC_IDMYSF3367 = 3367,
        PR_DOC_IDTHAF3369 = 3369,
        PR_DOC_IDSAUB3371 = 3371,
        PR_DOC_IDSAUF3377 = 3377,
        PR_DOC_IDDEUF3457 = 3457,
        PR_DOC_DLITAB3463 = 3463,
        /// <summary>
        /// Here too the lines do not follow numeric order: 3462 comes after 3463, and 3499 after
        /// 3500.
        /// </summary>
        PR_DOC_DLIDNF3462 = 3462,
        PR_DOC_DLITAB3500 = 3500,
        PR_DOC_DLITAF3499 = 3499,
        PR_DOC_DLCZEF3501 = 3501,
        PR_DOC_IDSGPF3536 = 3536,
        PR_DOC_IDSGPF3537 = 3537,
        PR_DOC_IDSGPF3538 = 3538,
        PR_DOC_IDSGPF3539 = 3539,
        PR_DOC_SPSGPF3540 = 3540,
        PR_DOC_EPSGPF3541 = 3541,
        PR_DOC_WPSGPF3542 = 3542,
        /// <summary>
        /// This is the highest value in the enum, so a number above 3543 cannot collide with any
        /// existing member.
        /// </summary>
        PR_DOC_IDSGPF3543 = 3543,
    }
}
