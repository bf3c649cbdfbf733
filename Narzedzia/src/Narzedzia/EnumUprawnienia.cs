/*
 * Defines every operator permission code as an int-backed enum, and DaneStale aliases many of
 * these codes by group name. Members are laid out in numeric blocks per area. Inside most blocks
 * the unit digit gives the action: 1 browse, 2 add, 3 change, 4 delete, with higher units for
 * extra rights. Several blocks break that pattern or declare members out of numeric order, so the
 * number on each member is authoritative, not its position. Casting an int that no member carries
 * still compiles and yields an unnamed value.
 */
using System.Windows.Forms;
using Kontrolki;
using System.Xml.Serialization;

namespace Narzedzia
{
    /// <summary>
    /// Operator permission codes. Values are explicit and grouped by numeric range, so the number,
    /// not the position, identifies a permission; never renumber an existing member or reuse a
    /// value, because stored assignments would then point at a different permission.
    /// </summary>
    public enum EnumUprawnienia
    {
        /// <summary>
        /// Zero means no permission is required.
        /// </summary>
        Brak = 0,

        /// <summary>
        /// 10-24: transmission to external systems and device handling.
        /// </summary>
        TransmisjaZKasamiECR = 10,
        /// <summary>
        /// 11 to 18 follow in declaration order with no gaps. No member uses 19 to 24, inside the
        /// block's stated range, so 19 is the next free code here.
        /// </summary>
        TransmisjaZFK = 11,
        TransmisjaZInwentaryzatorami = 12,
        TransmisjaZCentrala = 13,
        /// <summary>
        /// DaneStale.WjazdD resolves to 14. Opening gates (15) is a separate right that WjazdD does
        /// not cover.
        /// </summary>
        ObslugaBramek = 14,
        OtwieranieBramek = 15,
        OdbieranieWiadomosci = 16,
        ObslugaCentraliTelefonicznej = 17,
        TransmisjaZPayback = 18,

        /// <summary>
        /// 30-32: the three authorization levels.
        /// </summary>
        WykonanieAutoryzacji1 = 30,
        /// <summary>
        /// Levels 2 and 3 are separate members, not flags. The enum has no Flags attribute and the
        /// values are consecutive (30 | 31 gives 31), so levels cannot be combined bitwise.
        /// </summary>
        WykonanieAutoryzacji2 = 31,
        WykonanieAutoryzacji3 = 32,

        /// <summary>
        /// 50-54: CRM record access.
        /// </summary>
        CRMPrzegladanie = 50,
        CRMDodawanie = 51,
        CRMZmiana = 52,
        CRMUsuwanie = 53,
        /// <summary>
        /// 54 extends the CRM run 50 to 53. That run starts at unit 0 (browse 50), not unit 1 as
        /// most blocks do.
        /// </summary>
        CRMDodawanieZadanSeryjnych = 54,

        /// <summary>
        /// 100-108: program, connection and parameter settings. Values here are not in declaration
        /// order (108 is declared before 107), so do not infer a value from its neighbour.
        /// </summary>
        ZmianaWlasnegoHasla = 100,
        /// <summary>
        /// The settings block opens at 100, and 101 to 105 follow contiguously. No member uses 106.
        /// </summary>
        ZakonczenieProgramu = 101,
        PokazanieKonfiguracjiPolaczenia = 102,
        ZmianaKonfiguracjiPolaczenia = 103,
        /// <summary>
        /// DaneStale.CONF resolves to 104 and DaneStale.CONFM to 105.
        /// </summary>
        PokazanieParametrow = 104,
        ZmianaParametrow = 105,
        ZapisUkladuKolumn = 108,
        /// <summary>
        /// 107 is the CRM dictionary right, placed in the settings block rather than in the CRM
        /// block 50 to 54.
        /// </summary>
        CRMSlownik = 107,

        /// <summary>
        /// 2xx: dictionaries, roughly one decade per dictionary, with 1 = browse, 2 = add, 3 =
        /// change, 4 = delete and higher units for extra rights.
        /// </summary>
        PrzegladanieSlownikowArtykulow = 211,
        /// <summary>
        /// DaneStale.SARTD resolves to 212, SARTM and SSUR to 213, and SARTK to 214.
        /// </summary>
        DodawanieDoSlownikowArtykulow = 212,
        ZmianaWSlownikachArtykulow = 213,
        UsuwanieZeSlownikowArtykulow = 214,
        /// <summary>
        /// 215 to 219 are extra article rights in units 5 to 9. They fill the decade, so the next
        /// dictionary starts at 221.
        /// </summary>
        DodawanieDoSlownikowArtykulowTylkoZablokowanych = 215,
        ZmianaZestawowWSlownikuArtykulow = 216,
        BlokowanieArtykulow = 217,
        ZmianaKodowPaskowychWArtykulach = 218,
        DodawanieKodowDostawcyPrzyWczytywaniuDostaw = 219,

        /// <summary>
        /// 221 to 224 back DaneStale KONP, KOND, KONM and KONK/KOAK. 225 to 227 are extra rights
        /// for the blacklist and new POS client cards.
        /// </summary>
        PrzegladanieSlownikowKontrahentow = 221,
        DodawanieDoSlownikowKontrahentow = 222,
        ZmianaWSlownikachKontrahentow = 223,
        UsuwanieZeSlownikowKontrahentow = 224,
        DodanieKlientaDoCzarnejListy = 225,
        UsuniecieKlientaZCzarnejListy = 226,
        DodawanieNowejKartyKlientaWPOS = 227,

        /// <summary>
        /// The map dictionary uses 231 to 234 with no extra rights.
        /// </summary>
        PrzegladanieSlownikowMapy = 231,
        DodawanieDoSlownikowMapy = 232,
        ZmianaWSlownikachMapy = 233,
        UsuwanieZeSlownikowMapy = 234,

        /// <summary>
        /// Operators take only 241 to 245. Group-operator rights continue in the same 24x decade at
        /// 246 to 249, so the one-decade-per-dictionary rule does not hold here.
        /// </summary>
        PrzegladanieSlownikowOperatorow = 241,
        DodawanieDoSlownikowOperatorow = 242,
        ZmianaWSlownikachOperatorow = 243,
        UsuwanieZeSlownikowOperatorow = 244,
        /// <summary>
        /// 245 sits between operator delete (244) and group browse (246), which leaves no free code
        /// in this decade.
        /// </summary>
        EdycjaCzasuPracy = 245,

        PrzegladanieSlownikowGrupOperatorow = 246,
        DodawanieDoSlownikowGrupOperatorow = 247,
        ZmianaWSlownikachGrupOperatorow = 248,
        UsuwanieZeSlownikowGrupOperatorow = 249,

        PrzegladanieSlownikowOrganizacji = 251,
        DodawanieDoSlownikowOrganizacji = 252,
        ZmianaWSlownikachOrganizacji = 253,
        UsuwanieZeSlownikowOrganizacji = 254,

        /// <summary>
        /// 260 takes unit 0 of the sales decade, before the usual browse unit 261.
        /// </summary>
        PrzegladanieStanuGarmazerki = 260,
        PrzegladanieSlownikowSprzedazy = 261,
        DodawanieDoSlownikowSprzedazy = 262,
        ZmianaWSlownikachSprzedazy = 263,
        UsuwanieZeSlownikowSprzedazy = 264,
        /// <summary>
        /// 265 and 266 fill the units after sales delete, and bonuses then take 267 to 269.
        /// </summary>
        EdycjaGarmazerki = 265,
        EdycjaCennikowZastrzezonych = 266,

        /// <summary>
        /// Bonuses occupy 267 to 270 and cross into the 27x decade. Finance starts directly after
        /// at 271, so there is no gap between them.
        /// </summary>
        PrzegladanieSlownikowBonow = 267,
        DodawanieDoSlownikowBonow = 268,
        ZmianaWSlownikachBonow = 269,
        UsuwanieZeSlownikowBonow = 270,

        PrzegladanieSlownikowFinansowych = 271,
        DodawanieDoSlownikowFinansowych = 272,
        ZmianaWSlownikachFinansowych = 273,
        UsuwanieZeSlownikowFinansowych = 274,
        /// <summary>
        /// 275 is the only extra finance right, and no member uses 276 to 280.
        /// </summary>
        ZmianaKursuWalut = 275,

        /// <summary>
        /// Nutrition uses 281 to 284 and 291 to 294 back the DaneStale INNE_ codes, both without
        /// extras.
        /// </summary>
        PrzegladanieSlownikowZywienia = 281,
        DodawanieDoSlownikowZywienia = 282,
        ZmianaWSlownikachZywienia = 283,
        UsuwanieZeSlownikowZywienia = 284,

        PrzegladanieSlownikowPodstawowych = 291,
        DodawanieDoSlownikowPodstawowych = 292,
        ZmianaWSlownikachPodstawowych = 293,
        UsuwanieZeSlownikowPodstawowych = 294,

        /// <summary>
        /// The SPA dictionary uses 301 to 304, just past the 2xx range named in the block comment.
        /// After it, no member uses 305 to 400.
        /// </summary>
        PrzegladanieSlownikowSPA = 301,
        DodawanieDoSlownikowSPA = 302,
        ZmianaWSlownikachSPA = 303,
        UsuwanieZeSlownikowSPA = 304,

        /// <summary>
        /// 1xxx: cash, bank and order documents, using the same browse/add/change/delete unit
        /// pattern.
        /// </summary>
        PrzegladanieDokumentowKasowych = 1001,
        DodawanieDokumentowKasowych = 1002,
        ZmianaDokumentowKasowych = 1003,
        UsuwanieDokumentowKasowych = 1004,
        /// <summary>
        /// 1005 is the only extra cash-document right. Bank documents (1011 to 1014) and orders
        /// (1021 to 1025) follow at decade steps.
        /// </summary>
        ZmianaDokumentowKasowychZamknietychZmian = 1005,

        PrzegladanieDokumentowBankowych = 1011,
        DodawanieDokumentowBankowych = 1012,
        ZmianaDokumentowBankowych = 1013,
        UsuwanieDokumentowBankowych = 1014,
        
        PrzegladanieDokumentowZamowien = 1021,
        DodawanieDokumentowZamowien = 1022,
        ZmianaDokumentowZamowien = 1023,
        UsuwanieDokumentowZamowien = 1024,
        /// <summary>
        /// 1025 is an extra right in the order decade, for sending orders again.
        /// </summary>
        PonownaWysylkaDokumentowZamowien = 1025,

        /// <summary>
        /// 3xxx: warehouse, purchasing, production and stocktaking documents.
        /// </summary>
        PrzegladanieOkresowMagazynowych = 3021,
        DodawanieOkresowMagazynowych = 3022,
        ZamykanieOkresowMagazynowych = 3023,
        OtwieranieOkresowMagazynowych = 3024,

        PrzegladanieDokumentowDostawy = 3111,
        DodawanieDokumentowDostawy = 3112,
        ZmianaDokumentowDostawy = 3113,
        UsuwanieDokumentowDostawy = 3114,
        /// <summary>
        /// 3115 to 3118 are extra delivery rights in units 5 to 8.
        /// </summary>
        WczytywanieDokumentowDostaw = 3115,
        DowolnaJMMNaDokumentachDostaw = 3116,
        DodawanieDokumentowDostawyZReki = 3117,
        ZakladanieDokumentowDostawyWCenachInnychNizUzgodnione = 3118,

        PrzegladanieDokumentowZwrotuDoDostawcy = 3131,
        DodawanieDokumentowZwrotuDoDostawcy = 3132,
        ZmianaDokumentowZwrotuDoDostawcy = 3133,
        UsuwanieDokumentowZwrotuDoDostawcy = 3134,

        /// <summary>
        /// From 3140 to 3156 the codes run contiguously with no decade alignment. Offers take 3140
        /// to 3143 starting at unit 0, raw-material orders take 3144 to 3147, and approvals take
        /// 3148 and 3149. Purchase invoices keep the usual 1 to 4 units at 3151 to 3154.
        /// </summary>
        PrzegladanieZapytanOfertowych = 3140,
        DodawanieZapytanOfertowych = 3141,
        ZmianaZapytanOfertowych = 3142,
        UsuwanieZapytanOfertowych = 3143,
        PrzegladanieZamowienSurowcow = 3144,
        DodawanieZamowienSurowcow = 3145,
        ZmianaZamowienSurowcow = 3146,
        UsuwanieZamowienSurowcow = 3147,
        ZatwierdzanieZamowienMalaKwota = 3148,
        ZatwierdzaniaZamowienDuzaKwota = 3149,
        UsuwanieDokumentowWyboruDostawcy = 3150,
        PrzegladanieFVZakupu = 3151,
        DodawanieFVZakupu = 3152,
        ZmianaFVZakupu = 3153,
        UsuwanieFVZakupu = 3154,
        /// <summary>
        /// 3155 and 3156 concern sales documents, although they sit after the purchase invoice run,
        /// so look them up by name.
        /// </summary>
        WystawianieFakturDoParagonuBezNIP = 3155,
        ZmianaOperatoraDokumentowSprzedazy = 3156,

        /// <summary>
        /// No member uses 3157 to 3170. Purchase invoice corrections resume the 1 to 4 pattern at
        /// 3171.
        /// </summary>
        PrzegladanieFVKorektZakupu = 3171,
        DodawanieFVKorektZakupu = 3172,
        ZmianaFVKorektZakupu = 3173,
        UsuwanieFVKorektZakupu = 3174,

        /// <summary>
        /// Rentals start at unit 0: browse 3180, add 3181, change 3182, delete 3183.
        /// </summary>
        PrzegladanieDokumentowWypozyczenia = 3180,
        DodawanieDokumentowWypozyczenia = 3181,
        ZmianaDokumentowWypozyczenia = 3182,
        UsuwanieDokumentowWypozyczenia = 3183,

        PrzegladanieDokumentowProdukcji = 3211,
        DodawanieDokumentowProdukcji = 3212,
        ZmianaDokumentowProdukcji = 3213,
        UsuwanieDokumentowProdukcji = 3214,
        /// <summary>
        /// 3215 to 3217 are extra production rights, and the process rights below carry the decade
        /// on to 3230.
        /// </summary>
        PrzegladanieDokumentowRozchoduAutomatycznego = 3215,
        ZmianaDokumentowRozchoduAutomatycznego = 3216,
        ZatwierdzanieDokumentowZamowienProdukcji = 3217,

        /// <summary>
        /// Production process rights continue the 321x decade past 3219 up to 3230, so the next
        /// free code in this area is 3231, not 3220.
        /// </summary>
        GenerowanieProcesowProdukcji                  = 3218,
        ZmianaProcesowProdukcji                       = 3219,
        UsuwanieProcesowProdukcji                     = 3220,
        TworzenieAsygnatDoProcesowProdukcji           = 3221,
        ZmianaAsygnatDoProcesowProdukcji              = 3222,
        OdpowiedzialnoscZaProcesProdukcyjny           = 3223,
        OznaczanieProcesuJakoRozpoczetego             = 3224,
        OznaczanieProcesuJakoZakonczonego             = 3225,
        OznaczanieProcesuJakoRozliczonego             = 3226,
        ZmianaIlosciDostarczanejWZbiorczymRozliczeniuZamowienProdukcji = 3227,
        WystawienieDokumentowTransferuWZbiorczymRozliczeniuZamowienProdukcji = 3228,
        ZmianaIlosciWPrzyjeciuTransferu               = 3229,
        UsuwanieZatwierdzeniaDokumentowZamowienProdukcji = 3230,

        /// <summary>
        /// No member uses 3231 to 3240. Cutting documents resume the 1 to 4 pattern at 3241.
        /// </summary>
        PrzegladanieDokumentowRozbioru = 3241,
        DodawanieDokumentowRozbioru = 3242,
        ZmianaDokumentowRozbioru = 3243,
        UsuwanieDokumentowRozbioru = 3244,

        PrzegladanieDokumentowRozchoduWewnetrznego = 3311,
        DodawanieDokumentowRozchoduWewnetrznego = 3312,
        ZmianaDokumentowRozchoduWewnetrznego = 3313,
        UsuwanieDokumentowRozchoduWewnetrznego = 3314,

        /// <summary>
        /// Transfers use 3411 to 3414. Internal receipts and issues then jump to 3441 and 3461
        /// rather than taking the next decades.
        /// </summary>
        PrzegladanieDokumentowPrzesunieciaMiedzymagazynowego = 3411,
        DodawanieDokumentowPrzesunieciaMiedzymagazynowego = 3412,
        ZmianaDokumentowPrzesunieciaMiedzymagazynowego = 3413,
        UsuwanieDokumentowPrzesunieciaMiedzymagazynowego = 3414,

        PrzegladanieDokumentowPrzyjeciaWewnetrznego = 3441,
        DodawanieDokumentowPrzyjeciaWewnetrznego = 3442,
        ZmianaDokumentowPrzyjeciaWewnetrznego = 3443,
        UsuwanieDokumentowPrzyjeciaWewnetrznego = 3444,

        PrzegladanieDokumentowWydaniaWewnetrznego = 3461,
        DodawanieDokumentowWydaniaWewnetrznego = 3462,
        ZmianaDokumentowWydaniaWewnetrznego = 3463,
        UsuwanieDokumentowWydaniaWewnetrznego = 3464,

        PrzegladanieDokumentowKorektyStanu = 3511,
        DodawanieDokumentowKorektyStanu = 3512,
        ZmianaDokumentowKorektyStanu = 3513,
        UsuwanieDokumentowKorektyStanu = 3514,

        /// <summary>
        /// Stocktaking sheets run from 3601 to 3612, two units past the decade. 3611 and 3612
        /// belong to this group, not to a new one.
        /// </summary>
        PrzegladanieArkuszySpisuZNatury = 3601,
        DodawanieArkuszySpisuZNatury = 3602,
        ZmianaArkuszySpisuZNatury = 3603,
        UsuwanieArkuszySpisuZNatury = 3604,
        RozliczanieArkuszySpisuZNatury = 3605,
        CofanieRozliczenieArkuszySpisuZNatury = 3606,
        PrzegladanieRozliczonychSpisowZNatury = 3607,
        PrzegladanieDokumentowRoznicInwentaryzacyjnych = 3608,
        BiezacaKontrolaStanow = 3609,
        BlokadaBiezacejKontroliStanow = 3610,
        ModyfikacjaParametrowSpisuZNatury = 3611,
        RozliczenieNierozchodowanychWSpisiezNatury    = 3612,

        /// <summary>
        /// 41xx-44xx: sales invoices, issue documents, event planning and menus.
        /// </summary>
        PrzegladanieFVSprzedazy = 4111,
        DodawanieFVSprzedazy = 4112,
        ZmianaFVSprzedazy = 4113,
        UsuwanieFVSprzedazy = 4114,
        ZmianaNumeryFakturySprzedazy = 4116,
        WystawianieFakturVATBezWZ = 4117,
        PrzypiszFVSprzedazyDoInnejZmiany = 4118,
        AnulowanieFVSprzedazy = 4119,
        CofniecieAnulacjiFVSprzedazy = 4120,

        PrzegladanieFVKorektSprzedazy = 4131,
        DodawanieFVKorektSprzedazy = 4132,
        ZmianaFVKorektSprzedazy = 4133,
        UsuwanieFVKorektSprzedazy = 4134,

        /// <summary>
        /// 4215 to 4219 are extra issue rights, and no member uses 4220 to 4230.
        /// </summary>
        PrzegladanieDokumentowWydaniaProduktu = 4211,
        DodawanieDokumentowWydaniaProduktu = 4212,
        ZmianaDokumentowWydaniaProduktu = 4213,
        UsuwanieDokumentowWydaniaProduktu = 4214,
        RozchodDokumentowSprzedazy = 4215,
        CofniecieRozchoduDokumentowSprzedazy = 4216,
        UsuniecieNierozchodowanych = 4217,
        PodmianaNierozchodowanych = 4218,
        WykonanieDokumentuRWzNierozchodowanych = 4219,      

        /// <summary>
        /// Issue-derived usage (4231 to 4233) and assignments (4241 to 4243) have no add unit: 1 is
        /// browse, 2 change and 3 delete.
        /// </summary>
        PrzegladanieRozchoduZDokumentowWydania = 4231,
        ZmianaRozchoduZDokumentowWydania = 4232,
        UsuwanieRozchoduZDokumentowWydania = 4233,

        PrzegladanieAsygnatZDokumentowWydania = 4241,
        ZmianaAsygnatyZDokumentowWydania = 4242,
        UsuwanieAsygnatZDokumentowWydania = 4243,

        PrzegladanieDokumentowPlanowaniaImprez = 4311,
        DodawanieDokumentowPlanowaniaImprez = 4312,
        ZmianaDokumentowPlanowaniaImprez = 4313,
        UsuwanieDokumentowPlanowaniaImprez = 4314,
        /// <summary>
        /// 4315 and 4316 handle warehouse issue and its reversal. The Obcych variants (4317 to
        /// 4319) repeat browse, change and delete without add.
        /// </summary>
        RozchodDokumentowMagazynowych = 4315,
        CofniecieRozchoduDokumentowMagazynowych = 4316,
        PrzegladanieDokumentowPlanowaniaImprezObcych = 4317,
        ZmianaDokumentowPlanowaniaImprezObcych = 4318,
        UsuwanieDokumentowPlanowaniaImprezObcych = 4319,

        /// <summary>
        /// Assignments 4341 to 4343 also lack an add unit. 4344 changes a warehouse document
        /// number.
        /// </summary>
        PrzegladanieAsygnat = 4341,
        ZmianaAsygnat = 4342,
        UsuwanieAsygnat = 4343,
        ZmianaNumeruDokumentuMagazynowego = 4344,

        PrzegladanieDokumentowJadlospisu = 4411,
        DodawanieDokumentowJadlospisu = 4412,
        ZmianaDokumentowJadlospisu = 4413,
        UsuwanieDokumentowJadlospisu = 4414,

        /// <summary>
        /// 4115 sits inside the sales invoice decade (4111-4120) although it is declared here;
        /// check the whole enum for collisions before adding a value.
        /// </summary>
        RozliczenieProdukcji                          = 4115,
        
        /// <summary>
        /// Retail sales (4511 to 4514) and nutrition schemes (4611 to 4614) follow the plain 1 to 4
        /// pattern.
        /// </summary>
        PrzegladanieDokumentowSprzedazyDetalicznej = 4511,
        DodawanieDokumentowSprzedazyDetalicznej = 4512,
        ZmianaDokumentowSprzedazyDetalicznej = 4513,
        UsuwanieDokumentowSprzedazyDetalicznej = 4514,

        PrzegladanieSchematowZywienia = 4611,
        DodawanieSchematowZywienia = 4612,
        ZmianaSchematowZywienia = 4613,
        UsuwanieSchematowZywienia = 4614,

        /// <summary>
        /// 5xxx: reports and analyses; 5018 is unassigned.
        /// </summary>
        WydrukRaportow = 5001,
        PodgladRaportow = 5002,
        EdycjaRaportow = 5003,
        ZmianyFiltrowaniaRaportuUniwersalnegoPOS = 5004,
        /// <summary>
        /// Edycja raportów tylko własnych (przy pełnej mocy ukrywa edycję raportów wspólnych).
        /// </summary>
        Formatki_Drukowanie_Raporty_EdycjaTylkoDlaSiebie = 5005,
        
        RaportyStanow = 5010,
        RaportyDokumentowMagazynowych = 5011,
        RaportySprzedazy = 5012,
        RaportyKsiegowe = 5013,
        RaportyDziennika = 5014,
        RaportyManagerskie = 5015,
        RaportyPOS = 5016,
        RaportyRezerwacji = 5017,
        
        /// <summary>
        /// 5019 is the catch-all right for reports not covered by 5010 to 5017.
        /// </summary>
        RaportyInne = 5019,

        /// <summary>
        /// Analyses take 5020 to 5023, directly after the report rights.
        /// </summary>
        AnalizySprzedazy = 5020,
        AnalizyZakupow = 5021,
        AnalizyStanow = 5022,
        AnalizyInne = 5023,        

        /// <summary>
        /// 6000: running updates.
        /// </summary>
        WykonywanieAktualizacji = 6000,

        /// <summary>
        /// 10xxx: point-of-sale operations on bills, shifts, cash drawer, reservations and
        /// promotions.
        /// </summary>
        OtwarcieRachunku = 10001,
        ZamkniecieRachunku = 10002,
        ZamkniecieRachunkuNaRachunekNiefiskalny = 10003,
        BonowanieZListy = 10004,
        ObslugaRachunkuGrupowego = 10005,
        ZamknieciePustegoRachunku = 10006,
        PrzypisanieRachunkuInnemuKelnerowi = 10007,
        ZmianaIlosciGosci = 10008,
        ZmianaIlosciGosciDoZera = 10009,

        /// <summary>
        /// Shift rights take 10011 to 10013, and no member uses 10014.
        /// </summary>
        OtwarcieZmiany = 10011,
        ZamkniecieZmiany = 10012,
        UstawienieSygnaluZamkniecieZmiany = 10013,

        RaportFinansowy = 10015,
        RaportFiskalny = 10016,
        UruchomProgramZewnetrzny = 10017,

        

        /// <summary>
        /// No member uses 10018 to 10020. Storno before and after ordering are separate rights, at
        /// 10021 and 10022.
        /// </summary>
        StornoPrzedZamowieniem = 10021,     
        StornoPoZamowieniu = 10022,         
        ZmianyZamknietych = 10023,          
        UsuwaKosztDowozu = 10024,
        WlaczenieOdczytuSerwisuOnline = 10025,
        WylaczenieOdczytuSerwisuOnline = 10026,

        /// <summary>
        /// No member uses 10027 to 10030, 10033, 10034 or 10037 to 10039.
        /// </summary>
        LaczenieRachunkow = 10031,
        DzielenieRachunkow = 10032,
        ZamkniecieRachunkuOWartosciZerowej = 10035,
        ZamkniecieRachunkuOWartosciUjemnej = 10036,

        /// <summary>
        /// 10040 to 10046 govern other operators' bills and bills in special states. No member uses
        /// 10047 or 10048.
        /// </summary>
        OperacjeNaObcychRachunkach = 10040,
        PodgladObcychRachunkow = 10041,
        PrzejmowanieObcychRachunkow = 10042,
        ObslugaRachunkowZPrzekroczonymCzasem = 10043,
        ObslugaRachunkowUkrytych = 10044,
        ObslugaRachunkowOczekujacych = 10045,
        ObslugaRachunkowDoWziecia = 10046,


        ZmianaCennikaZastrzezonego = 10049,
        /// <summary>
        /// 10050 changes the price list, and 10049 is its restricted variant.
        /// </summary>
        ZmianaCennika = 10050,
        UdzielanieNapiwkow = 10051,
        RozliczanieInnychOperatorow = 10052,
        /// <summary>
        /// Advance-payment rights are split across 10053, 10094-10098; search by name rather than
        /// by range.
        /// </summary>
        WplataZaliczkiDoRachunku = 10053,   
        /// <summary>
        /// From 10054 to 10099 the codes are contiguous, one per POS action, with no decade
        /// grouping. A new POS action cannot be placed inside this run without colliding.
        /// </summary>
        RabatowaniePozycji = 10054,
        AnulowanieRabatowaniaPozycji = 10055,
        PonownyWydrukRachunku = 10056,
        PonownyWydrukParagonu = 10057,
        ZmianaFormyPlatnosci = 10058,
        /// <summary>
        /// Bill discounting (10059) is undone by AnulowanieRabatowaniaRachunku at 10104, not by a
        /// neighbouring code. Item discounting has its pair at 10054 and 10055.
        /// </summary>
        RabatowanieRachunku = 10059,
        WartoscUstalona = 10060,
        DowolnaCena = 10061,
        Zwrot = 10062,
        ZmianaIlosciPrzedZamowieniem = 10063,
        ZmianaIlosciPoZamowieniu = 10064,
        ZmianaWagi = 10065,
        ZmianaSkladnikowPrzedZamowieniem = 10066,
        ZmianaSkladnikowPoZamowieniu = 10067,
        PokazanieReceptury = 10068,
        PrzekazanieRachunku = 10069,
        WydrukowanieRachunkuWstepnegoPierwszego = 10070,
        WydrukowanieRachunkuWstepnegoKolejnego = 10071,
        WykonanieWplatyDoKasyWPOS = 10072,
        WykonanieWyplatyZKasyWPOS = 10073,
        WykonanieWplatySrodkowNaKarteWPOS = 10074,
        WykonanieWyplatySrodkowZKartyWPOS = 10075,
        WymuszenieOtwarciaSzuflady = 10076,
        WykonujeDostawyZPOS = 10077,
        RozliczaWlasneDostawyZPOS = 10078,
        RozliczaObceDostawyZPOS = 10079,
        WyznaczaDostawcowPOS = 10080,
        WycofujeDostawePOS = 10081,
        PrzekazanieRachunkuNaInnaSale = 10082,
        WidziWszystkieRachunkiZamkniete = 10083,
        WejscieDoSprzedazyBezZameldowania = 10084,
        SprzedazyPowyzejLimitowFP = 10085,
        WyjscieZEkranuSprzedazy = 10086,
        PokazanieStanuMagazynowegoWPOS = 10087,
        ZmianaTypuOtwarcia = 10088,
        WejscieDoSprzedazyPomimoZadeklarowaniaUtargu = 10089,
        ZmianaCenyZamknietegoRachunku = 10090,
        WyjscieZEkranuBonowania = 10091,
        PrzeniesienieSalda = 10092,
        ZwrotOpakowania = 10093,
        ZmianaZaliczkiDoRachunku = 10094,
        OperacjeNaZaliczceZInnegoDnia = 10095,
        OperacjeNaZaliczceInnegoOperatora = 10096,
        WprowadzenieOczekiwanejZaliczkiDoRachunku = 10097,
        ZmianaOczekiwanejZaliczkiDoRachunku = 10098,
        TworzenieBonuZeZwrotu = 10099,

        /// <summary>
        /// Table reservations in POS put delete (10102) before change (10103), unlike the usual
        /// browse, add, change, delete order.
        /// </summary>
        RezerwacjeStolikowPOSPrzegladanie = 10100,
        RezerwacjeStolikowPOSDodawanie = 10101,
        RezerwacjeStolikowPOSUsuwanie = 10102,
        RezerwacjeStolikowPOSZmiana = 10103,
        AnulowanieRabatowaniaRachunku = 10104,
        PrzypisaniePlanowaniaImprezDoRachunku  = 10105,
        PokazanieInformacjiOKliencie = 10106,
        DopisanieOpisuDlaKucharzy = 10107,

        /// <summary>
        /// No member uses 10108 to 10119. 10120 to 10124 cover bills from closed shifts, and 10125
        /// and 10126 cover returns.
        /// </summary>
        WydrukRachunkuZZamknietejZmiany = 10120,
        WydrukParagonuZZamknietejZmiany = 10121,
        ZmianaFormyPlatnosciZZamknietejZmiany = 10122,
        PodgladRachunkuZZamknietejZmiany = 10123,
        ZwrotDoRachunkuZZamknietejZmiany = 10124,
        ZwrotDoRachunku = 10125,
        ZmianyWRachunkuZwrotowym = 10126,

        /// <summary>
        /// KDS handling (10140) and POS sales (10200) stand alone, and the codes around them are
        /// free.
        /// </summary>
        ObslugaKDS = 10140,

        SprzedazPOS = 10200,

        /// <summary>
        /// DaneStale PRPP, PRPD, PRPM and PRPK resolve to 10261 to 10264, and PRPPKT to 10265.
        /// 10266 is an extra right for limited promotion editing.
        /// </summary>
        PrzegladanieSlownikowPromocji = 10261,
        DodawanieDoSlownikowPromocji = 10262,
        ZmianaWSlownikachPromocji = 10263,
        UsuwanieZeSlownikowPromocji = 10264,
        SterowaniePromocjami = 10265,
        OgraniczonaEdycjaPromocji = 10266,

        PrzekroczenieWartosciMaksymalnejPozycji = 10280,

        /// <summary>
        /// 10300 to 10305 mark restricted options, and no member uses 10306 to 10350.
        /// </summary>
        ZastrzezoneFormyPlatnosci = 10300,
        SprzedazZastrzezona = 10301,
        ZastrzezoneFormyRabatowania = 10302,
        ZastrzezoneTypyOtwarc = 10303,
        ZastrzezoneTypyZamkniec = 10304,
        ZmianaStatusuStolika = 10305,
        AutoRozliczenieKelnera = 10351,
        /// <summary>
        /// Podpisanie dokumentu w POS za kelnera.
        /// </summary>
        POSPodpiszKelnerowi = 10352,

        /// <summary>
        /// Reservation rights use 401-408 although they are declared among the 10xxx block.
        /// </summary>
        PrzegladanieRezerwacji = 401,
        DodawanieRezerwacji = 402,
        ZmianaRezerwacji = 403,
        UsuwanieRezerwacji = 404,
        /// <summary>
        /// 405 to 408 add restore and edit-lock rights after the four standard units.
        /// </summary>
        PrzywracanieRezerwacji = 405,
        BlokowanieEdycjiRezerwacji = 406,
        UsuwanieBlokadyEdycjiRezerwacji = 407,
        EdycjaZablokowanejRezerwacji = 408, 

        /// <summary>
        /// 7xxx: hotel stays, check-ins, charges, housekeeping and turnus handling.
        /// </summary>
        UsuwanieZrealizowanejRezerwacjiSPA = 7000,
        ZmianaZrealizowanejRezerwacjiSPA = 7001,
        MeldowanieZDataPrzyszla = 7009,
        /// <summary>
        /// Check-ins 7010 to 7012 follow add, change, delete with no browse unit. 7009 and 7013 to
        /// 7015 are extra check-in rights.
        /// </summary>
        DodawanieMeldunkow = 7010,
        ZmianaMeldunkow = 7011,
        UsuwanieMeldunkow = 7012,
        RezerwowanieIMeldowanieZDataWsteczna = 7013,
        ZmianaGodzinyMeldunkuPoZameldowaniu = 7014,
        PrzywracanieMeldunku = 7015,
        

        /// <summary>
        /// Change (7021) is declared after delete (7022); values follow the
        /// browse/add/change/delete pattern, not declaration order.
        /// </summary>
        DodawanieZywienia = 7020,
        UsuwanieZywienia = 7022,
        ZmianaZywienia = 7021,
        /// <summary>
        /// 7023 undoes a check-in, although it is numbered inside the nutrition decade.
        /// </summary>
        CofanieZameldowania = 7023,

        /// <summary>
        /// Extra services take 7030 to 7032 in add, change, delete order, plus 7033 for price
        /// changes.
        /// </summary>
        DodawanieUslugDodatkowych = 7030,
        ZmianaUslugDodatkowych = 7031,
        UsuwanieUslugDodatkowych = 7032,
        ZmianaCenyUslugDodatkowZRodzajuPobytu = 7033,

        OznaczanieRezerwacjiJakoWykonanych = 7040,
        UsuwanieWykonaniaRezerwacji = 7041,

        DodawanieObciazenDoRezerwacji = 7050,
        DodawanieFakturZaliczekDoRezerwacji = 7051,
        UsuwanieFakturZaliczekDoRezerwacji = 7052,
        /// <summary>
        /// Cash documents on reservations run add 7053, delete 7054, change 7055.
        /// </summary>
        DodawanieDokumentowKasowychDoRezerwacji = 7053,
        UsuwanieDokumentowKasowychZRezerwacji = 7054,
        ZmianaDokumentowKasowychDoRezerwacji = 7055,


        /// <summary>
        /// 1705x-17058 are VAT variants of charge merging (7056), formed by adding 10000 to the
        /// base code.
        /// </summary>
        ScalanieObciazen = 7056,
        ScalanieObciazenZRoznymVATem = 17056,
        ScalanieObciazenDoVATuNizszego = 17057,
        ScalanieObciazenDoVATuWyzszego = 17058,
        /// <summary>
        /// Moving charges resumes the 70xx run at 7057, directly after 7056. The 1705x values do
        /// not shift it.
        /// </summary>
        PrzesuwanieObciazen = 7057,
        ProgramowanieZamkowHotelowych = 7058,
        UsuwanieRozliczeniaRachunku = 7059,
        UruchomienieGrafikaSPA  = 7060,
        UruchomienieGrafikaPokoi  = 7061,
        ObslugaRachunkowOdroczonych = 7062,
        /// <summary>
        /// 7064 is declared before 7063; both values are in use.
        /// </summary>
        ZakladanieNowychRachunkowWOdroczonych = 7064,
        BlokowanieAutoscalaniaRachunkow = 7063,

        /// <summary>
        /// Reservations in other properties put delete (7072) before change (7073).
        /// </summary>
        PrzegladanieRezerwacjiWInnychObiektach = 7070,
        DodawanieRezerwacjiWInnychObiektach = 7071,
        UsuwanieRezerwacjiWInnychObiektach = 7072,
        ZmianaRezerwacjiWInnychObiektach = 7073,

        /// <summary>
        /// Edit and delete are swapped relative to declaration order: edit = 7077, delete = 7076;
        /// the same holds for defects (7081 and 7080).
        /// </summary>
        HouseKeepingPrzegladanie = 7074,
        HouseKeepingDodawanie = 7075,
        HouseKeepingEdycja = 7077,
        HouseKeepingUsuwanie = 7076,
        UsterkiPrzegladanie = 7078,
        UsterkiDodawanie = 7079,
        UsterkiEdycja = 7081,
        UsterkiUsuwanie = 7080,

        /// <summary>
        /// 7082 to 7088 are single rights with no browse, add, change, delete grouping. No member
        /// uses 7089.
        /// </summary>
        EdycjaWykorzystaniaPosilkowHotelowych = 7082,

        EdycjaOperatoraDoProwizji = 7083,

        ZapisRezerwacjiNiezgodnyZRrodzajemPobytu = 7084,

        UsuwaniePowiazaniaZRezerwacjaOnLine = 7085,

        ZapisRezerwacjiNiezgodnyZIlosciaDniPobytu = 7086,

        PodgladOpisuKodowanegoWRezerwacji = 7087,
        EdycjaOpisuKodowanegoWRezerwacji = 7088,

        /// <summary>
        /// Turnus rights start at unit 0 (7090 to 7093), and no member uses 7094. Participants take
        /// 7095 to 7098.
        /// </summary>
        PrzegladanieTurnusu = 7090,
        DodawanieTurnusu = 7091,
        ZmianaTurnusu = 7092,
        UsuwanieTurnusu = 7093,

        PrzegladanieUczestnikaTurnusu = 7095,
        DodawanieUczestnikaTurnusu = 7096,
        ZmianaUczestnikaTurnusu = 7097,
        UsuwanieUczestnikaTurnusu = 7098,
        EdycjaProwizjiPosrednika = 7099,

        /// <summary>
        /// 7100 and 7101 run past the 70xx decade, so 7102 is the next free code in this area.
        /// </summary>
        DostepDoInormacjiStatystycznej = 7100,
        UsuwanieBlokadyRachunkuDoPlatnosciOnLine = 7101,

        /// <summary>
        /// 99999 and 100000 lie above every other code; keep new codes below them.
        /// </summary>
        Testowe = 99999,
        /// <summary>
        /// A permission granted to no one, so a check against it always fails.
        /// </summary>
        UprawnienieKtoregoNiktNiePosiada = 100000,

        /// <summary>
        /// Negative values never come from the database: NaglowekProcedur marks a table with no
        /// permission of its own (reported as brak), ZeroWartosc one that nobody may use (Blokada).
        /// </summary>
        NaglowekProcedur = -1,
        ZeroWartosc = -2
    }
}
