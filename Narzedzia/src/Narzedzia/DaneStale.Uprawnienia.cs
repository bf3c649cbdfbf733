/*
 * Maps short dictionary-group codes to EnumUprawnienia values so callers can name a right by group
 * code. Codes are grouped per dictionary, with a suffix for the action. Several codes resolve to
 * the same enum value, so a check against one of them passes for anyone who holds the other. These
 * are const fields, so their values are copied into calling assemblies at compile time, and
 * dependents must be rebuilt to see a changed value.
 */
namespace Narzedzia
{
    /// <summary>
    /// Uprawnienia słowników edytowanych automatycznie: rodzaj czynności i uprawnienie każdej grupy słowników
    /// (P przeglądanie, D dodawanie, M zmiana, K/U usuwanie).
    /// </summary>
    public static partial class DaneStale
    {
        #region Rodzaj czynności na słowniku
        /// <summary>
        /// Plain byte codes 1 to 4, separate from EnumUprawnienia. Code that stores or compares
        /// them relies on these exact numbers.
        /// </summary>
        public const byte UPRRodzajUprawnStandardCoLadSlownikCDU = 1;
        public const byte UPRRodzajUprawnStandardCDU = 2;
        public const byte UPRRodzajUprawnStandardCoCDU = 3;
        public const byte UPRRodzajUprawnStandardUsCDU = 4;
        #endregion

        #region Uprawnienia grup słowników
        // Konfiguracja
        public const EnumUprawnienia CONF = EnumUprawnienia.PokazanieParametrow;
        /// <summary>
        /// CONFM resolves to 105 and pairs with CONF at 104, so showing parameters and changing
        /// them are checked as separate rights.
        /// </summary>
        public const EnumUprawnienia CONFM = EnumUprawnienia.ZmianaParametrow;
        // Raport managerski
        public const EnumUprawnienia ANRM = EnumUprawnienia.RaportyManagerskie;
        // Artykuły (sprzedaż) i schematy surowców
        public const EnumUprawnienia SARTP = EnumUprawnienia.PrzegladanieSlownikowArtykulow;
        /// <summary>
        /// SARTD, SARTM and SARTK resolve to 212, 213 and 214, the add, change and delete units of
        /// the article decade. Its browse unit, 211, is SARTP.
        /// </summary>
        public const EnumUprawnienia SARTD = EnumUprawnienia.DodawanieDoSlownikowArtykulow;
        public const EnumUprawnienia SARTM = EnumUprawnienia.ZmianaWSlownikachArtykulow;
        public const EnumUprawnienia SARTK = EnumUprawnienia.UsuwanieZeSlownikowArtykulow;
        /// <summary>
        /// SSUR has no right of its own. It is the same value as SARTM (213), so granting article
        /// changes also grants raw-material schema changes, and revoking one revokes both.
        /// </summary>
        public const EnumUprawnienia SSUR = EnumUprawnienia.ZmianaWSlownikachArtykulow;
        // Kontrahenci
        public const EnumUprawnienia KONP = EnumUprawnienia.PrzegladanieSlownikowKontrahentow;
        public const EnumUprawnienia KOND = EnumUprawnienia.DodawanieDoSlownikowKontrahentow;
        public const EnumUprawnienia KONM = EnumUprawnienia.ZmianaWSlownikachKontrahentow;
        public const EnumUprawnienia KONK = EnumUprawnienia.UsuwanieZeSlownikowKontrahentow;
        /// <summary>
        /// KOAK and KONK both resolve to 224, so the two codes cannot be granted or checked apart.
        /// </summary>
        public const EnumUprawnienia KOAK = EnumUprawnienia.UsuwanieZeSlownikowKontrahentow;
        // Mapa: miasta, obszary, ulice
        public const EnumUprawnienia OBSP = EnumUprawnienia.PrzegladanieSlownikowMapy;
        public const EnumUprawnienia OBSD = EnumUprawnienia.DodawanieDoSlownikowMapy;
        public const EnumUprawnienia OBSM = EnumUprawnienia.ZmianaWSlownikachMapy;
        public const EnumUprawnienia OBSK = EnumUprawnienia.UsuwanieZeSlownikowMapy;
        // Grupy operatorów
        public const EnumUprawnienia OPEG = EnumUprawnienia.PrzegladanieSlownikowGrupOperatorow;
        /// <summary>
        /// The operator-group codes break the P/D/M/K suffix pattern: OPEG browses, OPEU adds, OPER
        /// changes and OPEGK deletes, at 246 to 249.
        /// </summary>
        public const EnumUprawnienia OPEU = EnumUprawnienia.DodawanieDoSlownikowGrupOperatorow;
        public const EnumUprawnienia OPER = EnumUprawnienia.ZmianaWSlownikachGrupOperatorow;
        public const EnumUprawnienia OPEGK = EnumUprawnienia.UsuwanieZeSlownikowGrupOperatorow;
        // Operatorzy
        public const EnumUprawnienia OPEP = EnumUprawnienia.PrzegladanieSlownikowOperatorow;
        public const EnumUprawnienia OPED = EnumUprawnienia.DodawanieDoSlownikowOperatorow;
        public const EnumUprawnienia OPEM = EnumUprawnienia.ZmianaWSlownikachOperatorow;
        public const EnumUprawnienia OPEK = EnumUprawnienia.UsuwanieZeSlownikowOperatorow;
        // Lokale, magazyny, stanowiska (organizacja)
        public const EnumUprawnienia SKLDP = EnumUprawnienia.PrzegladanieSlownikowOrganizacji;
        /// <summary>
        /// The organization dictionary codes resolve to 251 to 254 in the usual browse, add,
        /// change, delete order.
        /// </summary>
        public const EnumUprawnienia SKLDD = EnumUprawnienia.DodawanieDoSlownikowOrganizacji;
        public const EnumUprawnienia SKLDM = EnumUprawnienia.ZmianaWSlownikachOrganizacji;
        public const EnumUprawnienia SKLDK = EnumUprawnienia.UsuwanieZeSlownikowOrganizacji;
        // Sprzedaż: cenniki, formy płatności, typy rachunków
        public const EnumUprawnienia SKP = EnumUprawnienia.PrzegladanieSlownikowSprzedazy;
        /// <summary>
        /// The sales dictionary codes resolve to 261 to 264.
        /// </summary>
        public const EnumUprawnienia SKD = EnumUprawnienia.DodawanieDoSlownikowSprzedazy;
        public const EnumUprawnienia SKM = EnumUprawnienia.ZmianaWSlownikachSprzedazy;
        public const EnumUprawnienia SKK = EnumUprawnienia.UsuwanieZeSlownikowSprzedazy;
        // Bony
        public const EnumUprawnienia BONP = EnumUprawnienia.PrzegladanieSlownikowBonow;
        public const EnumUprawnienia BOND = EnumUprawnienia.DodawanieDoSlownikowBonow;
        public const EnumUprawnienia BONM = EnumUprawnienia.ZmianaWSlownikachBonow;
        /// <summary>
        /// Bonus deletion uses suffix U instead of K and resolves to 270.
        /// </summary>
        public const EnumUprawnienia BONU = EnumUprawnienia.UsuwanieZeSlownikowBonow;
        // Promocje
        public const EnumUprawnienia PRPP = EnumUprawnienia.PrzegladanieSlownikowPromocji;
        public const EnumUprawnienia PRPD = EnumUprawnienia.DodawanieDoSlownikowPromocji;
        public const EnumUprawnienia PRPM = EnumUprawnienia.ZmianaWSlownikachPromocji;
        public const EnumUprawnienia PRPK = EnumUprawnienia.UsuwanieZeSlownikowPromocji;
        /// <summary>
        /// PRPPKT is not a dictionary action. It resolves to SterowaniePromocjami (10265), the
        /// promotions-control right that sits beside the four dictionary rights 10261 to 10264.
        /// </summary>
        public const EnumUprawnienia PRPPKT = EnumUprawnienia.SterowaniePromocjami;
        // Dokumenty: rejestry, rodzaje, VAT, waluty (finanse)
        public const EnumUprawnienia USTP = EnumUprawnienia.PrzegladanieSlownikowFinansowych;
        public const EnumUprawnienia USTD = EnumUprawnienia.DodawanieDoSlownikowFinansowych;
        public const EnumUprawnienia USTM = EnumUprawnienia.ZmianaWSlownikachFinansowych;
        /// <summary>
        /// The finance dictionary codes resolve to 271 to 274. The extra right 275 (currency rate
        /// change) has no code here.
        /// </summary>
        public const EnumUprawnienia USTK = EnumUprawnienia.UsuwanieZeSlownikowFinansowych;
        // Posiłki i diety (żywienie)
        public const EnumUprawnienia PRODP = EnumUprawnienia.PrzegladanieSlownikowZywienia;
        public const EnumUprawnienia PRODD = EnumUprawnienia.DodawanieDoSlownikowZywienia;
        public const EnumUprawnienia PRODM = EnumUprawnienia.ZmianaWSlownikachZywienia;
        /// <summary>
        /// Nutrition deletion also uses suffix U; the group resolves to 281 to 284.
        /// </summary>
        public const EnumUprawnienia PRODU = EnumUprawnienia.UsuwanieZeSlownikowZywienia;
        // Hotel: zasoby, zabiegi, pobyty
        public const EnumUprawnienia ZAS_P = EnumUprawnienia.PrzegladanieSlownikowSPA;
        /// <summary>
        /// The ZAS_ codes point at the SPA dictionary rights 301 to 304, although the group comment
        /// files them under hotel.
        /// </summary>
        public const EnumUprawnienia ZAS_D = EnumUprawnienia.DodawanieDoSlownikowSPA;
        public const EnumUprawnienia ZAS_M = EnumUprawnienia.ZmianaWSlownikachSPA;
        public const EnumUprawnienia ZAS_K = EnumUprawnienia.UsuwanieZeSlownikowSPA;
        // Inne: państwa, jednostki miary, języki
        public const EnumUprawnienia INNE_P = EnumUprawnienia.PrzegladanieSlownikowPodstawowych;
        /// <summary>
        /// The INNE_ codes resolve to the basic dictionary rights 291 to 294.
        /// </summary>
        public const EnumUprawnienia INNE_D = EnumUprawnienia.DodawanieDoSlownikowPodstawowych;
        public const EnumUprawnienia INNE_M = EnumUprawnienia.ZmianaWSlownikachPodstawowych;
        public const EnumUprawnienia INNE_K = EnumUprawnienia.UsuwanieZeSlownikowPodstawowych;
        // Bramki
        public const EnumUprawnienia WjazdD = EnumUprawnienia.ObslugaBramek;
        #endregion
    }
}
