/*
 * Lists seven device models as explicit integer codes from 1 to 7, with no member at zero.
 */
namespace Narzedzia
{
    public enum EnumWyswietlacze
    {
        POS7300 = 1, 
        FIRICH=2,
        OLO=3,
        POSBANK=4,
        VT100=5,
        PD7200=6,
        WAL01 =7
    }
}
