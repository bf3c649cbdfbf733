/*
 * Integer codes 0 to 6 for a keyboard mode; Nic is 0, which is also the enum's default value.
 */
namespace Narzedzia
{
    public enum EnumZamkniecieRachunkuTrybKlawiatury
    {
        Nic = 0,
        KwotaFP = 1,
        WartoscUstalona = 2,
        RabatKwotowy = 3,
        Napiwek = 4,
        WydaniePunktowFRB = 5,
        WydaniePunktowFPL = 6
    }
}
