/*
 * Declares three enumerations and no logic: numbered process identifiers, a byte-sized kind of
 * client message, and a byte-sized kind of event.
 */
using System.Windows.Forms;
using System.IO.Ports;
using Narzedzia;
using SQLDostep;
using Zestawienia.DataSety;
using Zestawienia;
using Licencja;
using Bazowe;

namespace DanePobrane
{
    /// <summary>
    /// Every member has an explicit number, so reordering members keeps their values; no member
    /// uses the value 7.
    /// </summary>
    public enum EnumProcesy
    {
        ObslugaSemafora = 1,
        GlownaPetla = 2,
        PetlaMuchy = 3,
        ObslugaCentral = 4,
        ObslugaRezerwacjiOnline = 5,
        ObslugaBonownikow = 6,
        ObslugaDeliveryOnline = 8,
        Centralka = 9,
        ObslugaPrzypomnienCRM = 10,
        ObslugaTelefonowDzwoniacych = 11,
        ZadaniaPetla = 12,
        ObslugaOgrzewaniaWHotelu = 13,
        PrintSpoolerEngineZamowienia = 14,
        WyciszenieTelewizorow = 15,
        ObslugaKoderowZamkow = 16,
        ObslugaUberEats = 17,
        ObslugaSDT = 18
    }

    /// <summary>
    /// Stored in one byte, and Brak (0) is also the default value of any unassigned field of this
    /// type.
    /// </summary>
    public enum EnumRodzajWiadomosciDlaKlienta : byte
    {
        Brak = 0,
        Pozytywna = 1,
        Negatywna = 2
    }

    public enum EnumRodzajZdarzenia : byte
    {
        Brak = 0,
        /// <summary>
        /// Members after Brak take consecutive implicit values, so ZmianaRachunkowPOS is 1 and
        /// ZmianaCen is 30; inserting a member anywhere before ZmianaCen shifts every later value
        /// by one, while Inne stays fixed at 255.
        /// </summary>
        ZmianaRachunkowPOS,
        ZmianaRachunkowPOSKDS,
        ZmianaRezerwacji,
        ZmianaMeldunkow,
        ZmianaDokumentowMagazynowych,
        ZmianaDokumentowSprzedazy,
        ZmianaParametrow,
        ZmianaRozkazowCentrali,
        ZmianaRozkazowBonownika,
        ZmianaPolecenDF,
        PrzyjecieRachunkuZZewnatrz,
        PrzyjecieRezerwacjiZZewnatrz,
        ZmienionoBazeTowarow,
        ZmienionoBazeKontrahentow,
        WyslanoWiadomosc,
        ZmianaFakturVAT,
        ZmianaTabeliRezerwacjiTymczasowych,
        WyjscieZRachunkuPOS,
        ZmianaCRM,
        ZmianaHouseKeeping,
        ZmianaStatusowPokoi,
        ZamkniecieZmiany,
        ZmianaSterowan,
        ZmianaArtykulowUkrytych,
        ZmianaOtwartejZmiany,
        ZmianaArtykulow,
        ZmianaKategorii,
        ZmianaINF,
        ZmianaPRC,
        ZmianaCen,
        Inne = 255
    }

}
