/*
 * Window selectors sit in the top byte of a 32-bit value, which PR_OW_MASK isolates.
 */
namespace pr
{
    // Identifiers of viewer windows
    public enum PR_WINDOW_ID
    {
        PR_OW_MASK              = unchecked((int)0xFF000000),
        PR_OW_DEFAULT           = 0x00000000,
        PR_OW_1ST               = 0x01000000,
        PR_OW_2ND               = 0x02000000
    }
}
