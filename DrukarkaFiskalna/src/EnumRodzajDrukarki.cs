/*
 * Enumerates printer kinds as explicitly numbered byte values, from Brak (0) through
 * WirtualnaKasaFiskalna (48), with no gaps or repeats.
 */
namespace DrukarkaFiskalna
{
    /// <summary>
    /// The backing type is byte, so every value must stay within 0–255. Numbers are written out, so
    /// inserting a member never renumbers existing ones or changes stored values.
    /// </summary>
    public enum EnumRodzajDrukarki : byte
    {
        /// <summary>
        /// Brak is 0, so default(EnumRodzajDrukarki) and unset fields read as Brak.
        /// </summary>
        Brak = 0,
        Wirtualna = 1,
        DFSerwis = 2,
        PosnetThermal = 3,
        FasyShamal = 4,
        ProtokolPOSNET = 5,
        InnovaProfit = 6,
        DELIOPrime = 7,
        PolaczenieWewnetrzne = 8,
        Quarto = 9,
        EMARPrinto = 10,
        ELZABMera = 11,
        Temo = 12,
        TorellAndros = 13,
        Vento = 14,
        CleanCashA = 15,
        ElzabMeraE = 16,
        CleanCashTraining = 17,
        PosnetThermalBezOdczytuStawek = 18,
        EmarTorellDuo = 19,
        ELZABFP600 = 20,
        FarexTOPAZ = 21,
        CYGNUSFVA = 22,
        INNOVADF1FV = 23,
        OPTIMUSWikingTermik = 24,
        POSNETThermalUSB = 25,
        POSNETThermal2FP = 26,
        NOVITUSBONO = 27,
        UPOSFPT260FVA = 28,
        UPOSERIDA = 29,
        POSNETNOWYUSB = 30,
        EPSONTMT801FV = 31,
        POSNETEthernet = 32,
        POSNETTEMOHS = 33,
        NOVITUSHDe = 34,
        FarexFLEX = 35,
        ELZABZETA = 36,
        EMARTEMPO = 37,
        ELZABD10 = 38,
        NOVITUSHDeEtnernet = 39,
        NOVITUSHDeXML = 40,
        ElcomEfoxRP80FT = 41,
        POSNETONLINE = 42,
        POSNETONLINEETHERNET = 43,
        NOVITUSONLINEXML = 44,
        ELZABESCRS232 = 45,
        ELZABESCETH = 46,
        ELZABSTX = 47,
		WirtualnaKasaFiskalna = 48
    }
}
