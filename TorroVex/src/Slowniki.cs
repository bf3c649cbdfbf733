/*
 * Declares three enumerations whose members have explicit integer values, starting at zero or one.
 */
namespace TorroVex
{
    public enum EnumTypStanowiska
    {
        Centrala = 0,
        Lokal = 1,
        StanowiskoSprzedazy = 2
    }

    public enum EnumRodzajInterfejsu
    {
        /// <summary>
        /// Its only member is 1, so the enum's default value 0 has no name.
        /// </summary>
        SQL = 1
    }

    public enum EnumLogPoziomSzczegolow
    {
        BrakZapisu = 0,
        TylkoBledy = 1,
        Wszystko = 2
    }
}
