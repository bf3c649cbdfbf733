using Narzedzia;

namespace ExportDoFK
{
    /// <summary>
    /// Document kinds (DORID) as ExportFKProFinn compares them: the warehouse and sales kinds of
    /// EnumRodzajDokumentu, and the corrections of sales and purchase invoices (FSr, RFSr) that the
    /// ProFinn files mark with "K".
    /// </summary>
    public enum Dokumenty
    {
        PZ = EnumRodzajDokumentu.PZ,
        ZW = EnumRodzajDokumentu.ZW,
        MW = EnumRodzajDokumentu.MW,
        MP = EnumRodzajDokumentu.MP,
        RW = EnumRodzajDokumentu.RW,
        RI = EnumRodzajDokumentu.RI,
        KO = EnumRodzajDokumentu.KO,
        RZ = EnumRodzajDokumentu.RZ,
        RO = EnumRodzajDokumentu.RO,
        PP = EnumRodzajDokumentu.PP,
        TW = EnumRodzajDokumentu.TW,
        TP = EnumRodzajDokumentu.TP,
        RP = EnumRodzajDokumentu.RP,
        FSr = EnumRodzajDokumentu.FKS,
        RFSr = EnumRodzajDokumentu.FKZ
    }
}
