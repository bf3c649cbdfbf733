/*
 * Resolves and checks operator permissions. A static mapping turns a dictionary table name plus
 * one of four permission kinds into an EnumUprawnienia value. The kind is chosen by the four
 * public PodajUprawnienie...DlaAutoSlownika wrappers, and unmatched combinations come back as
 * NaglowekProcedur. An instance holds one operator's granted permissions in a SortedList.
 * OdczytajUprawnieniaOperatora reloads that list from SqlKomendy.ListaUprawnien through
 * DodajUprawnienie. JakaMocUprawnienia then reports the strength of a permission, and treats
 * NaglowekProcedur and absent entries as brak.
 */
using System;
using System.Collections.Generic;
using Narzedzia;
using System.Data;
using SQLDostep;

namespace DanePobrane
{
    /// <summary>
    /// An instance starts empty. Until OdczytajUprawnieniaOperatora succeeds or DodajUprawnienie is
    /// called, every query except ZeroWartosc returns brak.
    /// </summary>
    public class ListaUprawnien
    {
        /// <summary>
        /// Holds one entry per EnumUprawnienia, sorted by the enum's underlying value; that order
        /// fixes the order in which PodajListeNumerowUprawnien emits numbers.
        /// </summary>
        private SortedList<EnumUprawnienia, Uprawnienie> m_slUprawnienia = new SortedList<EnumUprawnienia, Uprawnienie>();

        public ListaUprawnien()
        {
        }

        /// <summary>
        /// The four public wrappers differ only in the kind constant they pass: this one passes
        /// UPRRodzajUprawnStandardCDU, the Przegladania one UPRRodzajUprawnStandardCoLadSlownikCDU,
        /// the Usuwania one UPRRodzajUprawnStandardUsCDU and the Zmiany one
        /// UPRRodzajUprawnStandardCoCDU.
        /// </summary>
        public static EnumUprawnienia PodajUprawnienieDodawaniaDlaAutoSlownika(string p_strNazwaTabeli)
        {
            return PodajUprawnienieDlaAutoSlownika(DaneStale.UPRRodzajUprawnStandardCDU, p_strNazwaTabeli);
        }

        public static EnumUprawnienia PodajUprawnieniePrzegladaniaDlaAutoSlownika(string p_strNazwaTabeli)
        {
            return PodajUprawnienieDlaAutoSlownika(DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU, p_strNazwaTabeli);
        }

        public static EnumUprawnienia PodajUprawnienieUsuwaniaDlaAutoSlownika(string p_strNazwaTabeli)
        {
            return PodajUprawnienieDlaAutoSlownika(DaneStale.UPRRodzajUprawnStandardUsCDU, p_strNazwaTabeli);
        }

        public static EnumUprawnienia PodajUprawnienieZmianyDlaAutoSlownika(string p_strNazwaTabeli)
        {
            return PodajUprawnienieDlaAutoSlownika(DaneStale.UPRRodzajUprawnStandardCoCDU, p_strNazwaTabeli);
        }

        /// <summary>
        /// A two-level switch: the trimmed table name picks a group, then p_byRodzUpr picks the
        /// permission within it. The kind constants appear as case labels, so they must be
        /// compile-time constants in DaneStale. A name that matches no case, or a kind that matches
        /// none of a group's inner labels, breaks out and ends at the NaglowekProcedur fallback.
        /// Example: PodajUprawnienieZmianyDlaAutoSlownika("KON_Kontrahenci") passes
        /// UPRRodzajUprawnStandardCoCDU and returns DaneStale.KONM.
        /// </summary>
        private static EnumUprawnienia PodajUprawnienieDlaAutoSlownika(byte p_byRodzUpr, string p_strNazwaTabeli)
        {
            // Trim removes only surrounding whitespace; matching is otherwise exact and
            // case-sensitive. A null name throws NullReferenceException here.
            switch (p_strNazwaTabeli.Trim())
            {
                // A few names return one permission whatever kind is requested: this one, RMN/WAR,
                // SSN and BRA/BRS.
                case "PRP_PromocjePunktowe": return DaneStale.PRPPKT;

                #region Raportu Managerskiego

                case "RMN_RaportyMakraNaglowki":
                case "WAR_WartosciRaportuManagerskiego": return DaneStale.ANRM;

                #endregion

                #region Konfiguracji

                // For these tables UPRRodzajUprawnStandardCoLadSlownikCDU maps to CONF, and the
                // other three kinds share CONFM.
                case "CRG_CRMGrupyZadan":
                case "CRS_CRMStatusy":
                case "TRA_Trasy":
                case "TNP_TabeleNazwyPrzyjazne":
                case "ZMZ_ZmianyZalogi":
                case "PAR_Parametry":
                case "KXO_KnfXOpr":
                case "KNF_Konfiguracja":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.CONF;
                        case DaneStale.UPRRodzajUprawnStandardCDU:
                        case DaneStale.UPRRodzajUprawnStandardCoCDU:
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.CONFM;
                    }
                    break;
                #endregion

                #region Shcematy Surowcow

                case "SSN_SchematySurowcowNaglowki": return DaneStale.SSUR;

                #endregion

                #region Sprzedaz

                // Most groups from here on map the four kinds to four distinct permissions in the
                // same order: UPRRodzajUprawnStandardCoLadSlownikCDU, UPRRodzajUprawnStandardCDU,
                // UPRRodzajUprawnStandardCoCDU, UPRRodzajUprawnStandardUsCDU. A new table must go
                // into the group whose permission set it should share.
                case "KOD_KosztyDodatkowe":
                case "AKK_ArtykulyKodyKreskowe":
                case "ARC_ArtykulyCechy":
                case "ARN_ArtukulyNazwy":
                case "ART_Artykuly":
                case "AXA_ArtXArc":
                case "AXK_ArtXKat":
                case "KAN_KategorieNazwy":
                case "KAT_Kategorie":
                case "REN_RecepturyNaglowki":
                case "REL_RecepturyLinijki":
                case "RXM_RecXMag":
                case "BOG_BonownikiGrupowanie":
                case "ZEL_ZestawyLinijki":
                case "ZEN_ZestawyNaglowki":
                case "ZGM_ZestawyGrupyModyfikacji":
                case "ZUN_ZamiennikiUniwersalne":
                case "CTL_CennikiTypyLinijek":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.SARTP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.SARTD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.SARTM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.SARTK;
                    }
                    break;

                #endregion

                #region Klienci

                case "KOC_KontrahenciCechy":
                case "ADR_Adresy":
                case "KDD_KontrahenciDoDokumentow":
                case "KNT_KontrahenciNotatki":
                case "KOG_KontrahenciGrupy":
                case "KON_Kontrahenci":
                case "KPD_KontrahenciPowiazaniaDefinicje":
                case "KPW_KontrahenciPrzedzialyWiekowe":
                case "TEL_Telefony":
                case "ZSN_ZamowieniaSzablonyNaglowki":
                case "ANN_AnkietyNaglowki":
                case "ZGR_ZgodyRODO":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.KONP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.KOND;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.KONM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.KONK;
                    }
                    break;
                // This table shares KONP with the tables above for
                // UPRRodzajUprawnStandardCoLadSlownikCDU, but maps all three other kinds to KOAK.
                case "KOA_KontrahenciOperacjeAutomatyczne":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.KONP;
                        case DaneStale.UPRRodzajUprawnStandardCDU:
                        case DaneStale.UPRRodzajUprawnStandardCoCDU:
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.KOAK;
                    }
                    break;
                case "MIA_Miasta":
                case "OBS_Obszary":
                case "OXL_ObsXLok":
                case "ULI_Ulice":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.OBSP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.OBSD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.OBSM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.OBSK;
                    }
                    break;

                #endregion

                #region Operatorzy

                // Operator tables are split into two groups with separate permission sets: these
                // three use OPEG/OPEU/OPER/OPEGK, and OPR and SPO use OPEP/OPED/OPEM/OPEK.
                case "OPG_OperatorzyGrupy":
                case "OPU_OperatorzyUprawnienia":
                case "OXO_OpgXOpu":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.OPEG;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.OPEU;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.OPER;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.OPEGK;
                    }
                    break;
                case "OPR_Operatorzy":
                case "SPO_StanowiskaPracyOperatorow":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.OPEP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.OPED;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.OPEM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.OPEK;
                    }
                    break;

                #endregion

                #region Lokale

                case "KRM_KierunkiRozchodowMagazynowych":
                case "LGR_LokaleGrupy":
                case "LOK_Lokale":
                case "MAG_Magazyny":
                case "SSG_StanowiskaSprzedazyGrupy":
                case "SSS_StanowiskaSprzedazyStruktura":
                case "SSP_StanowiskaSprzedazy":
                case "STA_Stanowiska":
                case "SXM_SspXMag":
                case "DOG_DokumentyGrupy":
                case "STP_StanowiskaProdukcji":
                case "PPS_ProcesyProdukcyjneStatusy":
                case "ESR_EwidencjaStratRodzaje":
                case "EST_EwidencjaStratTypyStrat":
                case "GOL_GodzinyOtwarciaLokalu":
                case "OST_OpisyStorn":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.SKLDP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.SKLDD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.SKLDM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.SKLDK;
                    }
                    break;

                #endregion

                #region Sale

                case "CEL_CennikiLinijki":
                case "CEN_Cenniki":
                case "FPL_FormyPlatnosci":
                case "FRB_FormyRabatowania":
                case "FXK_FrbXKat":
                case "TOR_TypyOtwarciaRachunku":
                case "TZR_TypyZamknieciaRachunku":
                case "STO_Stoliki":
                case "RSE_RezerwacjeStolikowEtykiety":
                case "RSS_RezerwacjeStolikowStatusy":
                case "EKR_Ekrany":
                case "SAU_SposobyAutoryzacjiTransakcji":
                case "WAG_Wagi":
                case "UPR_UrzadzeniaProgramowalne":
                case "LAL_LicznikiAlkoholi":
                case "UKS_UkladySali":
                case "PSZ_PrintSpoolerZamowienia":
                case "SZU_Szuflady":
                case "SXT_SspXTor":
                case "SXU_SspXFer":
                case "SXB_SspXFeb":
                case "KAM_Kamery":
                case "WYR_WyswietlaczeReklam":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.SKP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.SKD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.SKM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.SKK;
                    }
                    break;

                #endregion

                #region Bony

                case "BTB_BonyTypyBonow":
                case "BON_Bony":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.BONP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.BOND;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.BONM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.BONU;
                    }
                    break;

                #endregion

                #region Promocje

                case "PRN_PromocjeNaglowki":
                case "PNK_PromocjeNagrodyKroki":
                case "PNB_PromocjeNagrodyBloki":
                case "PWB_PromocjeWymaganiaBloki":
                case "PWK_PromocjeWymaganiaKroki":
                case "PRI_PromocjeIlosciowe":
                case "PRG_PromocjeGrupy":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.PRPP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.PRPD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.PRPM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.PRPK;
                    }
                    break;

                #endregion

                #region Dokumenty

                case "FVR_FakturyVATRejestry":
                case "DOR_DokumentyRodzaje":
                case "VAT_VAT":
                case "WAK_WalutyKursy":
                case "WAL_Waluty":
                case "ODK_OdsetkiKarne":
                case "DOT_DokumentyTypy":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.USTP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.USTD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.USTM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.USTK;
                    }
                    break;

                #endregion

                #region Posilki

                case "PON_PosilkiNazwy":
                case "POS_Posilki":
                case "ZDI_ZywienieDiety":
                case "ZGZ_ZywienieGrupyZywieniowe":
                case "RPG_RozliczenieProdukcjiGrupy":
                case "TUZ_TuryZywieniowe":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.PRODP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.PRODD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.PRODM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.PRODU;
                    }
                    break;

                #endregion

                #region Hotel

                case "ZAB_Zabiegi":
                case "ZAS_Zasoby":
                case "IXZ_IspXZas":
                case "ZST_ZasobyStatusy":
                case "ROZ_RodzajeZasobow":
                case "SPR_SposobyPotwierdzeniaRezerwacji":
                case "PKW_PoziomKwalifikacji":
                case "TAR_Taryfy":
                case "UDH_UslugiDodatkoweHotel":
                case "RAP_RezerwacjeAnulacjePrzyczyny":
                case "ROP_RodzajePobytu":
                case "GRK_GrafikKolory":
                case "ZWY_ZasobyWyposazenie":
                case "ZCE_ZasobyCechy":
                case "ISP_InternetoweSystemyRezerwacjiPolaczenia":
                case "PUS_PakietyUslug":
                case "PXT_PusXArt":
                case "POD_PomieszczeniaDodatkowe":
                case "POP_PowodyPrzyjazduDoHotelu":
                case "OHN_OfertyHoteloweNaglowki":
                case "RAH_RabatyHotelowe":
                case "ZTV_ZasobyTelewizory":
                case "RZR_RezerwacjeZrodla":
                case "RKA_RezerwacjeKanaly":
                case "RSG_RezerwacjeSegmenty":
                case "RST_RezerwacjeStatusy":
                case "ZHN_ZasobyHandloweNaglowki":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.ZAS_P;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.ZAS_D;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.ZAS_M;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.ZAS_K;
                    }
                    break;

                #endregion

                #region Inne

                case "PAN_Panstwa":
                case "JEM_JednostkiMiary":
                case "JEZ_Jezyki":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.INNE_P;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.INNE_D;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.INNE_M;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.INNE_K;
                    }
                    break;

                // Every kind returns a literal 0, which C# converts implicitly to the
                // EnumUprawnienia value whose underlying number is 0. JakaMocUprawnienia then
                // handles that value like any other.
                case "PLK_Pliki":
                case "OBR_Obrazki":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return 0;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return 0;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return 0;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return 0;
                    }
                    break;

                #endregion

                #region Bramki

                case "BRA_Bramki":
                case "BRS_BramkiStrefy":
                    return DaneStale.WjazdD;

                #endregion

                #region Schematy Dekrecajci

                // Reuses the USTP/USTD/USTM/USTK mapping of the document tables above.
                case "SCV_SchematyDekretacjiOpisVAT":
                    switch (p_byRodzUpr)
                    {
                        case DaneStale.UPRRodzajUprawnStandardCoLadSlownikCDU: return DaneStale.USTP;
                        case DaneStale.UPRRodzajUprawnStandardCDU: return DaneStale.USTD;
                        case DaneStale.UPRRodzajUprawnStandardCoCDU: return DaneStale.USTM;
                        case DaneStale.UPRRodzajUprawnStandardUsCDU: return DaneStale.USTK;
                    }
                    break;

                #endregion
            }
            // The fallback for unknown names and unhandled kinds. JakaMocUprawnienia reports brak
            // for it, so a table missing from the mapping yields brak for every operator.
            return EnumUprawnienia.NaglowekProcedur;
        }

        /// <summary>
        /// Keeps the first entry for each permission and silently ignores later ones, so rows with
        /// a repeated Nr keep the strength from the earliest row. A null argument throws on the
        /// property access.
        /// </summary>
        public void DodajUprawnienie(Uprawnienie p_Uprawnienie)
        {
            if (!m_slUprawnienia.ContainsKey(p_Uprawnienie.EnumUprawnienie))
            {
                m_slUprawnienia.Add(p_Uprawnienie.EnumUprawnienie, p_Uprawnienie);
            }
        }

        /// <summary>
        /// The checks run in order. NaglowekProcedur gives brak even if an entry for it was stored,
        /// and ZeroWartosc gives Blokada regardless of the list. Any other value returns its stored
        /// strength, or brak when it is absent.
        /// </summary>
        public EnumMocUprawnien JakaMocUprawnienia(EnumUprawnienia p_enumUprawnienie)
        {
            if (p_enumUprawnienie == EnumUprawnienia.NaglowekProcedur)
                return EnumMocUprawnien.brak;
            if (p_enumUprawnienie == EnumUprawnienia.ZeroWartosc)
                return EnumMocUprawnien.Blokada;
            if (!m_slUprawnienia.ContainsKey(p_enumUprawnienie))
                return EnumMocUprawnien.brak;
            return m_slUprawnienia[p_enumUprawnienie].EnumMocUprawnienia;
        }

        /// <summary>
        /// Joins the keys' integer values in ascending key order, each followed by
        /// DaneStale.Separator. An empty list returns "", and a non-empty one ends with a trailing
        /// separator. Example: keys with underlying values 4 and 9 give "4" + Separator + "9" +
        /// Separator.
        /// </summary>
        public string PodajListeNumerowUprawnien()
        {
            string s = "";
            for (int i = 0; i < m_slUprawnienia.Count; i++)
            {
                s += ((int)m_slUprawnienia.Keys[i]).ToString() + DaneStale.Separator;
            }
            return s;
        }

        /// <summary>
        /// Replaces the held permissions with the rows returned for operator ID and returns true,
        /// even when the first table has no rows and the list ends up empty. A null DataSet, or one
        /// with no tables, returns false and leaves the current list untouched.
        /// </summary>
        public bool OdczytajUprawnieniaOperatora(int ID)
        {
            // Opens a new SqlPolaczenie on each call; only the first table is read, and it must
            // carry the columns Nr and Moc.
            DataSet ds = SqlKomendy.ListaUprawnien(new SqlPolaczenie(), ID);
            if ((ds != null) && (ds.Tables.Count > 0))
            {
                // The list is cleared only once a result table is known to exist. If a later row
                // throws, the list stays cleared and only partly refilled.
                m_slUprawnienia.Clear();
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    DataRow w = ds.Tables[0].Rows[j];
                    // Convert.ToInt32 throws InvalidCastException on DBNull. The enum casts do not
                    // check for defined members, so an unknown Nr or Moc is stored as its raw
                    // number.
                    DodajUprawnienie(new Uprawnienie((EnumUprawnienia)Convert.ToInt32(w["Nr"]), (EnumMocUprawnien)Convert.ToInt32(w["Moc"])));
                }
                return true;
            }
            else
                return false;
        }
    }
}
