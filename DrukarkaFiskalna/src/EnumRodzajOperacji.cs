/*
 * Enumerates operation kinds. Unlike the byte-backed enums beside it, this one is backed by int.
 */
namespace DrukarkaFiskalna
{
    public enum EnumRodzajOperacji
    {
        Brak = 0,
        Paragon = 1,
        Zamowienie = 2,
        Faktura = 3,
        OtwarcieSzuflady = 4,
        RaportDobowy = 5,
        WyslanieDoWyswietlacza = 6,
        KopiaKarty = 7,
        RaportZmiany = 8,
        RaportOkresowy = 9,
        WyslanieStawekVAT = 10,
        UstawienieCzasu = 11,
        WydrukPotwierdzeniaKartyKredytowej = 12,
        WydrukParagonuProForma = 13,
        WydrukDuzegoNumerka = 14,
        WydrukKopiiParagonu = 15,
        WydrukKopiiFaktury = 16,
        RaportKoncaDniaTerminal = 17,
        /// <summary>
        /// Status sits at 250, apart from the consecutive range 0–17.
        /// </summary>
        Status = 250,
        //nazwy używane przez PrintSpooler i DFPolaczenieWewnetrzne dla istniejących operacji
        WydrukNiefiskalny = Zamowienie,
        RodzajNieustawiony = Brak
    }
}
