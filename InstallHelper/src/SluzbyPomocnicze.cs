/*
 * Declares enums that choose how the application is installed or updated, where files are fetched
 * from and where they are placed. Two interfaces for pluggable file sources and destinations are
 * each configured through an untyped object. Also declares result codes for a database connection
 * attempt.
 */
using System.Windows.Forms;

namespace InstallHelper
{
    public enum EnumSposobAktualizacji
    {
        Brak = 0,
        InstalacjaAplikacji = 1,
        AktualizacjaAplikacji = 2,
        AktualizacjaAplikacjiPrzezKatalog = 3
    }
    public enum EnumSposobPobieraniaPlikow
    {
        Brak = 0,
        SerwerFTP = 1,
        Katalog = 2,
        BazaDanych = 3
    }
    public enum EnumSposobUmieszczaniaPlikow
    {
        Brak = 0,
        BazaDanych = 1,
        Katalog = 2
    }

    public interface IPobieraniePliku
    {
        byte[] PobierzPlik(string nazwaPliku);
        void Konfiguruj(object konfiguracja);
    }

    public interface IUmieszczaniePliku
    {
        int ZapiszPlik(string nazwaPliku, string wersja, byte[] plik);
        void ZatwierdzPliki();
        void Konfiguruj(object konfiguracja);
        void UsunNieuzytePliki();
    }

    /// <summary>
    /// OK is 6, not 0, so a default-initialized value reads as NieokreslonyBlad.
    /// </summary>
    public enum WynikPolaczeniaDoBazy
    {
        NieokreslonyBlad=0,
        BladSQL=1,
        NieZnalezionoAdresuSieciowego=2,
        UzytkownikLubHasloNieprawidlowe=3,
        OdmowaDostepu=4,
        BazaDanychNieIstnieje=5,
        OK=6
    }
}
