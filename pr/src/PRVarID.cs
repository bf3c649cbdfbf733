/*
 * Numeric identifiers for result variables, split across three enums that share one integer space.
 * Top-level items take small non-negative values. Everything else is negative and offset from
 * PRV_DOCUMENT: each group has its own base, a multiple of 0x80000 above it, and its members count
 * upward from that base. PR_VAR_ID_OCR_PARAMS and PR_VAR_ID_PA_WARNINGS write their bases as
 * literals that land in the same scheme.
 */
namespace pr
{
    // --- Variables ----------------------------------------------
    public enum PR_VAR_ID
    {
        PRV_ROOT                = 0,
        PRV_PAGELIST            = 1,
        PRV_TASKLIST            = 2,
        PRV_PERSONINFO          = 3,
        PRV_DOCINFO             = 4,

        /// <summary>
        /// Base of all negative identifiers: 0 - 0x30000000 = -0x30000000, so adding any offset
        /// below 0x30000000 moves a value toward zero but keeps it negative.
        /// </summary>
        PRV_DOCUMENT            = PRV_ROOT - 0x30000000,
        /// <summary>
        /// The value comes from the expression, not from the order of declaration, so this entry is
        /// PRV_DOCUMENT + 2 even though it is listed before PRV_FIELDLIST; reordering these lines
        /// changes no value.
        /// </summary>
        PRV_FIELD               = PRV_DOCUMENT + 2,
        PRV_FIELDLIST           = PRV_DOCUMENT + 1,
        PRV_FIELDVALUE          = PRV_DOCUMENT + 3,
        PRV_CHECKSUM            = PRV_DOCUMENT + 4,
        PRV_CONFIDENCE          = PRV_DOCUMENT + 5,
        PRV_WINDOWFRAME         = PRV_DOCUMENT + 6,
        PRV_WINDOWFULLFRAME     = PRV_DOCUMENT + 7,
        PRV_ACCORDANCE          = PRV_DOCUMENT + 8,
        PRV_STDVALUE            = PRV_DOCUMENT + 10,
        PRV_FMTVALUE            = PRV_DOCUMENT + 9,
        PRV_CORRECTION          = PRV_DOCUMENT + 11,
        PRV_FIELDCOMPARES       = PRV_DOCUMENT + 12,
        PRV_CHKDETAILS          = PRV_DOCUMENT + 13,

        /// <summary>
        /// Each group base adds a multiple of 0x100000 to PRV_DOCUMENT; for example PRV_IMAGELIST =
        /// -0x30000000 + 0x100000 + 1 = -0x2FEFFFFF.
        /// </summary>
        PRV_IMAGE               = PRV_DOCUMENT + 0x100000,
        PRV_IMAGELIST           = PRV_IMAGE + 1,
        PRV_IMAGEFRAME          = PRV_IMAGE + 2,
        PRV_SAMPLE              = PRV_IMAGE + 3,
        
        PRV_DEVICE_INFO         = PRV_DOCUMENT + 0x200000,
        PRV_DEVICE_ID           = PRV_DEVICE_INFO + 1,
        PRV_LIGHT               = PRV_DEVICE_INFO + 2,
        PRV_CAPTIME             = PRV_DEVICE_INFO + 3,
        PRV_PAGE                = PRV_DEVICE_INFO + 4,
        PRV_TRAFO               = PRV_DEVICE_INFO + 5,
        PRV_CAMERA              = PRV_DEVICE_INFO + 6,

        /// <summary>
        /// No member of this enum has the value PRV_DEVICE_INFO + 7.
        /// </summary>
        PRV_MODE                = PRV_DEVICE_INFO + 8,
        PRV_HWTYPE              = PRV_DEVICE_INFO + 9,
        PRV_STATLEDLIST         = PRV_DEVICE_INFO + 10,
        PRV_KEYBOARD            = PRV_DEVICE_INFO + 11,
        PRV_POWER               = PRV_DEVICE_INFO + 12,
        PRV_VERSION             = PRV_DEVICE_INFO + 13,
        PRV_WINDOWLIST          = PRV_DEVICE_INFO + 14,
        PRV_CAPABILITY          = PRV_DEVICE_INFO + 15,

        PRV_BARCODE             = PRV_DOCUMENT + 0x300000,
        PRV_BARCODEVALUE        = PRV_BARCODE + 1,
        PRV_BARCODELIST         = PRV_BARCODE + 2,

        PRV_OCR                 = PRV_DOCUMENT + 0x400000,
        PRV_OCRROWLIST          = PRV_OCR + 1,
        PRV_OCRROW              = PRV_OCR + 2,
        PRV_OCRCHAR             = PRV_OCR + 3,

        /// <summary>
        /// The half-step offset 0x480000 places this group between PRV_OCR (0x400000) and PRV_RFID
        /// (0x500000), which leaves 0x80000 values for the OCR group below it.
        /// </summary>
        PRV_OQCA                = PRV_DOCUMENT + 0x480000,
        PRV_OQC_HEIGHT          = PRV_OQCA + 2,
        PRV_OQC_WIDTH           = PRV_OQCA + 3,
        PRV_OQC_HANGOUT         = PRV_OQCA + 4,
        PRV_OQC_DISTANCE        = PRV_OQCA + 5,
        PRV_OQC_CONTRAST        = PRV_OQCA + 6,
        PRV_OQC_SHAPE           = PRV_OQCA + 7,
        /// <summary>
        /// Rotation takes +1, so this group covers +1 through +7 regardless of the order in which
        /// it is listed.
        /// </summary>
        PRV_OQC_ROTATION        = PRV_OQCA + 1,

        PRV_RFID                = PRV_DOCUMENT + 0x500000,
        PRV_RFIDDIR             = PRV_RFID + 1,
        PRV_RFIDFILELIST        = PRV_RFID + 2,
        PRV_RFIDFILE            = PRV_RFID + 3,
        PRV_RFIDFILEDATA        = PRV_RFID + 4,
        PRV_CERTID_LIST         = PRV_RFID + 5,
        PRV_DGLIST              = PRV_RFID + 6,
        PRV_AUTHLIST            = PRV_RFID + 7,
        
        PRV_CARD                = PRV_DOCUMENT + 0x600000,
        PRV_CARDTYPE            = PRV_CARD + 1,
        PRV_CARDATR             = PRV_CARD + 2,
        PRV_CARDPOS             = PRV_CARD + 3,
        PRV_MEMORY_SIZE         = PRV_CARD + 4,
        PRV_MEMORY_BLOCK        = PRV_CARD + 5,
        PRV_CARDCAP             = PRV_CARD + 6,
        PRV_CHIPTYPE            = PRV_CARD + 7,
        
        PRV_COMMON              = PRV_DOCUMENT + 0x700000,
        PRV_PROCTIME            = PRV_COMMON + 1,
        PRV_PROCPERIOD          = PRV_COMMON + 2,
        PRV_WARNLIST            = PRV_COMMON + 3,
        PRV_TASK                = PRV_COMMON + 4,

        PRV_FINGER              = PRV_DOCUMENT + 0x800000, 
        PRV_FINGER_TYPE         = PRV_FINGER + 1,
        PRV_NIST_QUALITY        = PRV_FINGER + 2,
        PRV_FINGER_DRYWET       = PRV_FINGER + 3,
        PRV_FINGER_FRACTION     = PRV_FINGER + 4
    }

    public enum PR_VAR_ID_OCR_PARAMS
    {
        /// <summary>
        /// This literal equals PRV_DOCUMENT + 0x490000, since 0x30000000 - 0x490000 = 0x2FB70000,
        /// so these values sit just above the PRV_OQCA group and below PRV_RFID. No expression ties
        /// it to PR_VAR_ID, so changing PRV_DOCUMENT does not move it.
        /// </summary>
        PRV_OCRPARAMS           = -0x2FB70000,
        PRV_JUSTIFICATION       = PRV_OCRPARAMS + 3,
        PRV_SPACEWIDTH          = PRV_OCRPARAMS + 2,
        PRV_CHARHEIGHT          = PRV_OCRPARAMS + 1,
        PRV_SPACETYPE           = PRV_OCRPARAMS + 4,
        PRV_FONTTYPE            = PRV_OCRPARAMS + 5,
    }

    public enum PR_VAR_ID_PA_WARNINGS
    {
        /// <summary>
        /// This literal equals PRV_DOCUMENT + 0x590000, which is PRV_RFID + 0x90000, so these
        /// values fall inside the RFID group's offset range. Like PRV_OCRPARAMS, it is not derived
        /// from PR_VAR_ID.
        /// </summary>
        PRV_PA_WARNLIST                     = -0x2FA70000,

        PRV_PA_WARN_DG_MISSING              = PRV_PA_WARNLIST + 2,
        PRV_PA_WARN_DG_HASH_MISSING         = PRV_PA_WARNLIST + 3,
        PRV_PA_WARN_COM_FORMAT              = PRV_PA_WARNLIST + 4,
        PRV_PA_WARN_HASH_CHECK              = PRV_PA_WARNLIST + 5,
        PRV_PA_WARN_COM_MISSING             = PRV_PA_WARNLIST + 6,
        PRV_PA_WARN_DS_NOTFOUND             = PRV_PA_WARNLIST + 7,
        PRV_PA_WARN_DS_DATE_INVALID         = PRV_PA_WARNLIST + 8,
        PRV_PA_WARN_DS_DATE_RANGE           = PRV_PA_WARNLIST + 9,
        PRV_PA_WARN_DS_REVOKED              = PRV_PA_WARNLIST + 10,
        PRV_PA_WARN_DS_EXPIRED              = PRV_PA_WARNLIST + 11,
        PRV_PA_WARN_DS_WRONG_SIGNATURE      = PRV_PA_WARNLIST + 12,
        PRV_PA_WARN_AUTHKEYID_FORMAT        = PRV_PA_WARNLIST + 13,
        PRV_PA_WARN_AUTHKEYID_MISSING       = PRV_PA_WARNLIST + 14,
        PRV_PA_WARN_CS_NOTFOUND             = PRV_PA_WARNLIST + 15,
        PRV_PA_WARN_CS_EXPIRED              = PRV_PA_WARNLIST + 16,
        PRV_PA_WARN_CS_REVOKED              = PRV_PA_WARNLIST + 17,
        PRV_PA_WARN_CS_WRONG_SIGNATURE      = PRV_PA_WARNLIST + 18,
        PRV_PA_WARN_SOD_MISSING             = PRV_PA_WARNLIST + 19,
        PRV_PA_WARN_SOD_FORMAT              = PRV_PA_WARNLIST + 20,
        PRV_PA_WARN_SOD_SIGNATURE_MISSING   = PRV_PA_WARNLIST + 21,
        PRV_PA_WARN_SOD_HASH_CHECK          = PRV_PA_WARNLIST + 22,
        PRV_PA_WARN_SOD_HASH_NOTFOUND       = PRV_PA_WARNLIST + 23,
        PRV_PA_WARN_SOD_WRONG_SIGNATURE     = PRV_PA_WARNLIST + 24,
        PRV_PA_WARN_SOD_SIGNEDDATA_MISSING  = PRV_PA_WARNLIST + 25,
        PRV_PA_WARN_CHAIN_DIFFERENT_ISSUER  = PRV_PA_WARNLIST + 26,
        /// <summary>
        /// Takes +1, the value left open at the top of the list, so the warnings run from +1
        /// through +26 with no gaps.
        /// </summary>
        PRV_PA_WARN_UNKNOWN_DG              = PRV_PA_WARNLIST + 1,
    }
}
