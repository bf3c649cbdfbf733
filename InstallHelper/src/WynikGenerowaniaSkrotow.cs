/*
 * Status codes for an operation that reads files from a directory and writes one output file. Ok
 * is 0, the default value.
 */
namespace InstallHelper
{
    public enum WynikGenerowaniaSkrotow
    {
        Ok=0,
        NieznanyBlad=1,
        BrakKataloguPlikow=2,
        KatalogNieZawieraPlikow=3,
        BladPrawDostepuDoZapisaniaPliku=4,
        BladPrawDostepuDoOdczytuPlikow=5,
        NieMoznaUtowricPliku=6,
        NieMoznaNadpisacPlikuWyjsciowego=7
    }
}
