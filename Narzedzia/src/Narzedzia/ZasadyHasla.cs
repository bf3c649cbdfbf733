/*
 * Byte-backed password rule bits that can be combined with bitwise OR.
 */
namespace Narzedzia
{
    public enum ZasadyHasla : byte
    {
        Cyfry = 1,
        DuzeLitery = 2,
        MaleLitery = 4,
        /// <summary>
        /// 6 = DuzeLitery (2) | MaleLitery (4).
        /// </summary>
        MaleIDuzeLitery = 6,
        ZnakiSpecjalne = 8,
        /// <summary>
        /// 15 = 1 | 2 | 4 | 8, which sets all four single rules.
        /// </summary>
        Wszystko = 15,
        Brak =0
    }
}
