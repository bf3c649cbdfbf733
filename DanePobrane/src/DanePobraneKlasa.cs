/*
 * Keeps process-wide static caches of lookup data read from the database through SqlKomendy over
 * the shared connection m_polaczenie, so repeated reads avoid new queries. Many typed DataSets are
 * exposed by getters that hand a query delegate and table name to DSDanePobrane. Other data is
 * loaded lazily on first read (holiday flag, age ranges, JPK categories, default currency, company
 * stamps) or by explicit Pobierz… calls that fill shared buffers. Price promotions are reloaded
 * once per calendar day and matched against the current minute of the day. Additional station
 * parameters live in a locked dictionary that the save and delete calls update before writing to
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SQLDostep;
using Narzedzia;
using Zestawienia.DataSety;
using Zestawienia;
using DrukarkaFiskalna;

namespace DanePobrane
{
    /// <summary>Cache danych, oszczędzajacy transmisję</summary>
    public static partial class DanePobraneKlasa
    {
#region Właściwości
        /// <summary>Czy mamy autoryzację dla holiday systemu </summary>
        public static byte CzyMamyAutoryzacjeHoliday
        {
            get
            {
                // The byte is a three-state cache: 0 means not yet asked, 2 means the database
                // reports the holiday system, and 1 means it does not. Only the first read
                // queries; later reads return the stored 1 or 2.
                if (m_CzyMamyAutoryzacjeHoliday == 0)
                {
                    m_CzyMamyAutoryzacjeHoliday = SqlKomendy.CzyMamySystemHoliday(m_polaczenie) ? (byte)2 : (byte)1;
                }
                return m_CzyMamyAutoryzacjeHoliday;
            }
        }

        /// <summary>
        /// Returns the promotion for article ARTID that applies at this minute, or null. Before
        /// searching it reloads the promotion cache when the last load was on an earlier day, so
        /// promotions change on the first call after midnight; a failed reload also yields null.
        /// </summary>
        public static PromocjaCenowaKlasa WybranaPromocjaCenowa(int ARTID)
        {
            DateTime Teraz = DateTime.Now;
            // The date check and reload run under the promotion lock, so two callers crossing
            // midnight do not both reload. PobierzPromocjeCenowe takes the same lock again, which
            // a Monitor already held by the same thread allows.
            lock (DanePobraneKlasa.LockDlaPromocjiCenowych)
            {
                if (DataPobraniaPromocjiCenowych.Date != Teraz.Date)
                {
                    if (PobierzPromocjeCenowe() == false)
                    {
                        return null;
                    }
                }
            }
            // An empty cache, for example after a failed or empty load, means no promotion for any
            // article.
            if (PromocjeCenoweLista.Count == 0)
            {
                return null;
            }
            List<PromocjaCenowaKlasa> p = null;
            if (PromocjeCenoweLista.TryGetValue(ARTID, out p))
            {
                // Minute of the day, 0 to 1439; at 14:30 it is 14 * 60 + 30 = 870, the value
                // passed to CzyPasuje for each promotion of the article.
                short Obecnie = (short)(Teraz.Minute + Teraz.Hour * 60);
                // Among the promotions that accept this minute, the one with the largest Dlugosc
                // wins, because the loop returns its first item. OrderByDescending is stable, so
                // equal Dlugosc values keep their load order.
                foreach (PromocjaCenowaKlasa Szukana in p.Where(
                    (PromocjaCenowaKlasa Szukana) =>
                    {
                        return Szukana.CzyPasuje(Obecnie);
                    }
                    ).OrderByDescending(
                    (PromocjaCenowaKlasa Szukana) =>
                    {
                        return Szukana.Dlugosc;
                    }
                    ))
                {
                    return Szukana;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the article-to-promotions map from the current promotions query. It returns
        /// false when the query gives no DataSet or no table; the date stamp then stays old, so the
        /// next WybranaPromocjaCenowa call tries again.
        /// </summary>
        private static bool PobierzPromocjeCenowe()
        {
            // The map is cleared before the query, so after a failed load it is empty rather than
            // holding the previous day's promotions.
            PromocjeCenoweLista.Clear();
            List<PromocjaCenowaKlasa> p = null;
            DataSet d = SqlKomendy.PobierzBiezacePromocjeCenowa(m_polaczenie);
            if (d == null)
            {
                return false;
            }
            if (d.Tables.Count == 0)
            {
                return false;
            }
            int klucz = 0;
            // Rows are grouped by PRC_ARTID: the first row for an article creates its list and
            // later rows append to it.
            foreach (DataRow r in d.Tables[0].Rows)
            {
                klucz = WalkaZNullami.Int2Int(r["PRC_ARTID"]);
                if (PromocjeCenoweLista.TryGetValue(klucz, out p))
                {
                    p.Add(new PromocjaCenowaKlasa(r));
                    continue;
                }
                else
                {
                    p = new List<PromocjaCenowaKlasa>();
                    p.Add(new PromocjaCenowaKlasa(r));
                    PromocjeCenoweLista.Add(klucz, p);
                }
            }
            // The stamp is written only after the whole map is built, under the same lock the
            // reader uses when it checks the stamp.
            lock (DanePobraneKlasa.LockDlaPromocjiCenowych)
            {
                DanePobraneKlasa.DataPobraniaPromocjiCenowych = DateTime.Now;
            }
            return true;
        }

        /// <summary>Pobiera parametry dodatkowe stanowiska do cache</summary>
        public static void PobierzParametryDodatkowe()
        {
            // If the query fails or returns no table, the previously cached parameters are kept
            // unchanged.
            DataSet ds = SqlKomendy.PobierzStanowiskaParametry(m_polaczenie);
            if (ds != null && ds.Tables.Count > 0)
            {
                lock (ListaParametrowDodatkowych)
                {
                    // The dictionary is rebuilt under its own lock, so readers never see it half
                    // filled. Dictionary.Add throws if the result holds the same STD_Typ twice, so
                    // the query's STD_Typ values must be unique.
                    ListaParametrowDodatkowych.Clear();
                    foreach (DataRow w in ds.Tables[0].Rows)
                    {
                        ListaParametrowDodatkowych.Add(WalkaZNullami.Int2Int(w["STD_Typ"]), WalkaZNullami.Long2Long(w["STD_Wartosc"]));
                    }
                }
            }
        }

        /// <summary>Zwraca wartość parametru dodatkowego, 0 gdy go brak</summary>
        public static long PobierzParametrDodatkowy(int Typ)
        {
            // A missing type reads as 0, so callers cannot tell an absent parameter from one
            // stored as 0.
            lock (ListaParametrowDodatkowych)
            {
                long Wartosc = 0;
                if (!ListaParametrowDodatkowych.TryGetValue(Typ, out Wartosc))
                {
                    Wartosc = 0;
                }
                return Wartosc;
            }
        }

        /// <summary>Zapisuje parametr dodatkowy w cache i w bazie</summary>
        public static bool ZapiszParametrDodatkowy(int Typ, long Wartosc)
        {
            // The cache is updated before the database call and keeps the new value whatever that
            // call returns; the bool result is only the database outcome. Holding the lock across
            // the call makes a concurrent PobierzParametryDodatkowe wait until the write is done.
            lock (ListaParametrowDodatkowych)
            {
                if (!ListaParametrowDodatkowych.ContainsKey(Typ))
                {
                    ListaParametrowDodatkowych.Add(Typ, Wartosc);
                }
                else
                {
                    ListaParametrowDodatkowych[Typ] = Wartosc;
                }
                return SqlKomendy.EdytujStanowiskaParametry(m_polaczenie, Typ, Wartosc);
            }
        }

        /// <summary>Zeruje parametr dodatkowy w cache i usuwa go z bazy</summary>
        public static bool UsunParametrDodatkowy(int Typ, long Wartosc)
        {
            // A type not in the cache is treated as already deleted and returns true without
            // touching the database. Otherwise the cached value becomes 0, which
            // PobierzParametrDodatkowy reports the same as a missing type, and both Typ and
            // Wartosc are passed to the delete command.
            lock (ListaParametrowDodatkowych)
            {
                if (!ListaParametrowDodatkowych.ContainsKey(Typ))
                {
                    return true;
                }
                ListaParametrowDodatkowych[Typ] = 0;
                return SqlKomendy.UsunStanowiskaParametry(m_polaczenie, Typ, Wartosc);
            }
        }
        #endregion

        public static SortedList<string, string> JednostkiMiaryTORVADOR
        {
            get
            {
                // Fixed map from product group name to unit symbol, built once on first read. The
                // returned SortedList is the cached instance itself, so any change a caller makes
                // is seen by every later reader.
                if (m_JednostkiMiaryTORVADOR == null)
                {
                    m_JednostkiMiaryTORVADOR = new SortedList<string, string>();
                    m_JednostkiMiaryTORVADOR.Add("Wędlina", "g");
                    m_JednostkiMiaryTORVADOR.Add("Kons.mięsna", "g");
                    m_JednostkiMiaryTORVADOR.Add("Ser żółty", "g");
                    m_JednostkiMiaryTORVADOR.Add("Tłuszcze", "g");
                    m_JednostkiMiaryTORVADOR.Add("Sok", "L");
                }
                return m_JednostkiMiaryTORVADOR;
            }
        }


        #region DataSety dla zestawień HOLIDAY hotel
        /// <summary>
        /// Each getter in this group passes a SqlKomendy query delegate and the name of the table
        /// it fills to DSDanePobrane, which returns the typed DataSet.
        /// </summary>
        public static DSSposobyWycenyRezerwacji SposobyWycenyRezerwacji
        {
            get
            {
                return DSDanePobrane<DSSposobyWycenyRezerwacji>(SqlKomendy.SWR_SposobyWycenyRezerwacji, "SWR_SposobyWycenyRezerwacji");
            }
        }

        public static DSPomieszczeniaDodatkowe PomieszczeniaDodatkowe
        {
            get
            {
                return DSDanePobrane<DSPomieszczeniaDodatkowe>(SqlKomendy.PobierzPomieszczeniaDodatkowe, "POD");
            }
        }


        public static DSUslugiDodatkowe UslugiDodatkowe
        {
            get
            {
                return DSDanePobrane<DSUslugiDodatkowe>(SqlKomendy.PobierzUslugiDodatkowe, "UslugiDodatkowe");
            }
        }

        public static DSPanstwa Panstwa
        {
            get
            {
                return DSDanePobrane<DSPanstwa>(SqlKomendy.ListaPanstw, "PAN_Panstwa");
            }
        }

        public static DSSposobyPotwierdzeniaRezerwacji SposobyPotwierdzeniaRezewacji
        {
            get
            {
                return DSDanePobrane<DSSposobyPotwierdzeniaRezerwacji>(SqlKomendy.PobierzSposobyPotwierdzeniaRezerwacji, "SPR_SposobyPotwierdzeniaRezerwacji");
            }
        }

        public static DSZabiegi Zabiegi
        {
            get
            {
                return DSDanePobrane<DSZabiegi>(SqlKomendy.ZAB_Zabiegi, "ZAB_Zabiegi");
            }
        }

        public static DSZasoby Zasoby
        {
            get
            {
                return DSDanePobrane<DSZasoby>(SqlKomendy.ZAS_Zasoby, "ZAS_Zasoby");
            }
        }

        public static DSRodzajeZasobow RodzajeZasobow
        {
            get
            {
                return DSDanePobrane<DSRodzajeZasobow>(SqlKomendy.ROZ_RodzajeZasobow, "ROZ_RodzajeZasobow");
            }
        }
        #endregion

        public static DSArtykulyKodyZewnetrzne ArtykulyKodyZewnetrzne
        {
            get
            {
                return DSDanePobrane<DSArtykulyKodyZewnetrzne>(SqlKomendy.ListaArtykulyKodyZewnetrzne, "ARZ_ArtykulyKodyZewnetrzne");
            }
        }

        public static DSKontrahenci Kontrahenci
        {
            get
            {
                // Sets with several tables pass two parallel arrays: the delegate at each index
                // goes with the table name at the same index, here groups first and then types.
                SqlKomendyDelegate[] k = { SqlKomendy.ListaGrupKontrahentow, SqlKomendy.ListaTypowKontrahentow };
                return DSDanePobrane<DSKontrahenci>(k, new string[] { "KOG_KontrahenciGrupy", "KOT_KontrahenciTypy" });
            }
        }

        public static DSLokale Lokale
        {
            get
            {
                return DSDanePobrane<DSLokale>(SqlKomendy.ListaLokali, "LOK_Lokale");
            }
        }

        public static DSMocUprawnien MocUprawnien
        {
            get
            {
                return DSDanePobrane<DSMocUprawnien>(SqlKomendy.OMU_OperatorzyMocUprawnien, "OMU_OperatorzyMocUprawnien");
            }
        }

        public static DSTypySystemowZewnetrznych TypySystemowZewnetrznych
        {
            get
            {
                return DSDanePobrane<DSTypySystemowZewnetrznych>(SqlKomendy.TSZ_TypySystemowZewnetrznych, "TSZ_TypySystemowZewnetrznych");
            }
        }

        public static DSOperatorzy Operatorzy
        {
            get
            {
                // Three queries paired in order with the three table names; both arrays must stay
                // aligned when one is added or removed.
                SqlKomendyDelegate[] k = { SqlKomendy.ListaStanowiskPracy, SqlKomendy.ListaOperatorow, SqlKomendy.OPG_OperatorzyGrupy };
                return DSDanePobrane<DSOperatorzy>(k, new string[] { "SPO_StanowiskaPracyOperatorow", "OPR_Operatorzy", "OPG_OperatorzyGrupy" });
            }
        }

        public static DSRodzajeDokumentow RodzajeDokumentow
        {
            get
            {
                return DSDanePobrane<DSRodzajeDokumentow>(SqlKomendy.ListaRodzajowDokumentow, "DOR_DokumentyRodzaje");
            }
        }

        public static DSPunktySprzedazy StanowiskaSprzedazy
        {
            get
            {
                return DSDanePobrane<DSPunktySprzedazy>(SqlKomendy.ListaPunktowSprzedazy, "SSP_StanowiskaSprzedazy");
            }
        }

        public static DSTypyOtwarcRachunkow TypyOtwarcRachunkow
        {
            get
            {
                return DSDanePobrane<DSTypyOtwarcRachunkow>(SqlKomendy.ListaTypowOtwarciaRachunku, "TOR_TypyOtwarciaRachunku");
            }
        }

        public static DSTypyZamknieciaRachunku TypyZamknieciaRachunku
        {
            get
            {
                return DSDanePobrane<DSTypyZamknieciaRachunku>(SqlKomendy.ListaTypowZamknieciaRachunku, "TZR_TypyZamknieciaRachunku");
            }
        }

        public static DSKierunkiRozchodowMagazynowych KierunkiRozchodowMagazynowych
        {
            get
            {
                return DSDanePobrane<DSKierunkiRozchodowMagazynowych>(SqlKomendy.KRM_KierunkiRozchodowMagazynowych_Lista, "KRM_KierunkiRozchodowMagazynowych");
            }
        }

        public static DSArtykulyRodzaje ArtykulyRodzaje
        {
            get
            {
                return DSDanePobrane<DSArtykulyRodzaje>(SqlKomendy.ARR_ArtykulyRodzaje_Lista, "ARR_ArtykulyRodzaje");
            }
        }

        public static DSArtykulyTypCeny ArtykulyTypCeny
        {
            get
            {
                return DSDanePobrane<DSArtykulyTypCeny>(SqlKomendy.ATC_ArtykulyTypCeny_Lista, "ATC_ArtykulyTypCeny");
            }
        }

        public static DSCenniki Cenniki
        {
            get
            {
                return DSDanePobrane<DSCenniki>(SqlKomendy.ListaCennikow, "CEN_Cenniki");
            }

        }

        public static DSFormyPlatnosci FormyPlatnosci
        {
            get
            {
                // Payment forms, their denominations and the amount limits, paired index by index
                // with the three table names.
                SqlKomendyDelegate[] k2 = { SqlKomendy.ListaFormPlatnosci, SqlKomendy.ListaNominalowFormPlatnosci, SqlKomendy.FXO_ListaLimitowKwot };
                return DSDanePobrane<DSFormyPlatnosci>(k2, new string[] { "FPL_FormyPlatnosci", "FPN_FormyPlatnosciNominaly", "FXO_FplXOpg" });
            }
        }

        public static DSFormyRabatowania FormyRabatowania
        {
            get
            {
                return DSDanePobrane<DSFormyRabatowania>(SqlKomendy.ListaFormRabatowania, "FRB_FormyRabatowania");
            }
        }

        public static DSGrupyDokumentow GrupyDokumentow
        {
            get
            {
                return DSDanePobrane<DSGrupyDokumentow>(SqlKomendy.ListaGrupDokumentow, "DOG_DokumentyGrupy");
            }
        }

        public static DSDXD GrupyDokumentowPrzypisanedoDOR
        {
            get
            {
                return DSDanePobrane<DSDXD>(SqlKomendy.ListaGrupDokumentowPrzypisanychdoDORID, "DXD_DorXDog");
            }
        }

        public static DSVAT VAT
        {
            get
            {
                return DSDanePobrane<DSVAT>(SqlKomendy.ListaVAT, "VAT_VAT");
            }
        }

        public static DSWagi Wagi
        {
            get
            {
                return DSDanePobrane<DSWagi>(SqlKomendy.WAG_Wagi_Lista, "WAG_Wagi");
            }
        }

        public static DSJednostkiMiary JednostkiMiary
        {
            get
            {
                return DSDanePobrane<DSJednostkiMiary>(SqlKomendy.ListaJednostkiMiary, "JEM_JednostkiMiary");
            }
        }

        public static DSArtykulyCechy ArtykulyCechy
        {
            get
            {
                return DSDanePobrane<DSArtykulyCechy>(SqlKomendy.ARC_ArtykulyCechy_Lista, "ARC_ArtykulyCechy");
            }
        }

        public static DSMagazyny Magazyny
        {
            get
            {
                return DSDanePobrane<DSMagazyny>(SqlKomendy.ListaMagazynow, "MAG_Magazyny");
            }

        }

        public static DSWaluty Waluty
        {
            get
            {
                return DSDanePobrane<DSWaluty>(SqlKomendy.ListaWaluty, "WAL_Waluty");
            }

        }

        /// <summary>
        /// Lista dlugosci poszczegolnych interwalow rezerwacji
        /// </summary>
        public static DIRDlugoscInterwaluRezerwacji DlugoscInterwaluRezerwacji
        {
            get
            {
                return DSDanePobrane<DIRDlugoscInterwaluRezerwacji>(SqlKomendy.ListaDlugosciInterwaluwRezerwacji, "DIR_DlugoscInterwaluRezerwacji");
            }
        }
        #region Przedziały wiekowe
        /// <summary>
        /// Przedzialy wiekowe, jesli w tablicy nie będzie wierszy to znaczy, ze ich nie obsługujemy
        /// </summary>
        public static DataSet KPW
        {
            get
            {
                // Loaded on first read only. A null result is not kept, so a failed query is
                // retried on the next read, and assigning null through the setter forces a reload.
                if (m_KPW == null)
                {
                    m_KPW = SqlKomendy.PobierzPrzedzialyWiekowe(m_polaczenie);
                }
                return m_KPW;
            }
            set
            {
                m_KPW = value;
            }
        }
        #endregion

        #region  KJP - Kategorie JPK
        /// <summary>
        /// Kategorie JPK
        /// </summary>
        public static DataSet KJP_KategorieJPK
        {
            get
            {
                // Same lazy pattern as KPW: a null from KJP_Pobierz leaves the field null and the
                // next read queries again, and assigning null clears the cache.
                if (m_KJP == null)
                {
                    m_KJP = SqlKomendy.KJP_Pobierz(m_polaczenie);
                }
                return m_KJP;
            }
            set
            {
                m_KJP = value;
            }
        }

        public static string WalutaDomyslnaSkrot
        {
            get
            {
                // A value shorter than two characters counts as not loaded and triggers a query; a
                // good result is kept for later reads. If the database still gives fewer than two
                // characters, every read queries again and returns "PLN". The field must not be
                // null here, since Length is read directly.
                if (m_WalutaDomyslnaSkrot.Length < 2)
                {
                    m_WalutaDomyslnaSkrot = SqlKomendy.DomyslnaWaluta(m_polaczenie);
                }
                if (m_WalutaDomyslnaSkrot.Length < 2)
                {
                    return "PLN";
                }
                return m_WalutaDomyslnaSkrot;
            }
        }
        #endregion  KJP

#region PieczatkaFirmy

        /// <summary>
        /// Pobiera dane firmy do pieczątki na fakturze
        /// </summary>
        public static string[] PieczatkaFirmy(int SSP_ID)
        {
            // Results are cached per SSP_ID, so each sales point's company data is read once, and
            // only the first row of the configuration query is used.
            if (!m_dicDaneFirmyDoFaktury.ContainsKey(SSP_ID))
            {
                // m_polaczenie is replaced by what SqlExec.Polacz returns before the query, as in
                // the loaders further down.
                m_polaczenie = SqlExec.Polacz(m_polaczenie);
                DataSet ds = SqlKomendy.ListaParametrowDoKonfiguracji(m_polaczenie, 0, 0, 0, SSP_ID, 0);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            DataRow w = ds.Tables[0].Rows[0];
                            string pieczatka = string.Empty;
                            // The semaphore value "1" selects the older stamp layout, with one
                            // item per line: name, address, postal code with town, and NIP.
                            if (Semafory._WartoscSemafora("OldCompanyHeader") == "1")
                            {
                                pieczatka = w["PAR_FirmaNazwa1"].ToString() + " " + w["PAR_FirmaNazwa2"].ToString() + Environment.NewLine
                                            + w["PAR_FirmaAdres"].ToString() + Environment.NewLine
                                            + w["PAR_FirmaKodPocztowy"].ToString() + " " + w["PAR_FirmaMiejscowosc"].ToString() + Environment.NewLine
                                            + Napisy.Napis("NIP") + ": " + w["PAR_FirmaNIP"].ToString();
                            }
                            else
                            {
                                // The default layout uses the post town. When PAR_FirmaPoczta is
                                // filled and differs from PAR_FirmaMiejscowosc, the town is
                                // prefixed to the address line and the postal line shows the post
                                // town. For town A and post town B the lines read "A, <address>"
                                // and "<code> B"; with an empty post town they read "<address>"
                                // and "<code> A".
                                pieczatka = w["PAR_FirmaNazwa1"].ToString() + " " + w["PAR_FirmaNazwa2"].ToString() + Environment.NewLine
                                            + (w["PAR_FirmaPoczta"].ToString().Trim().Length > 0 && w["PAR_FirmaPoczta"].ToString().Trim() != w["PAR_FirmaMiejscowosc"].ToString().Trim() ? w["PAR_FirmaMiejscowosc"].ToString() + ", " : "") + w["PAR_FirmaAdres"].ToString() + Environment.NewLine
                                            + w["PAR_FirmaKodPocztowy"].ToString() + " " + (w["PAR_FirmaPoczta"].ToString().Trim().Length > 0 ? w["PAR_FirmaPoczta"].ToString() : w["PAR_FirmaMiejscowosc"].ToString()) + Environment.NewLine
                                            + Napisy.Napis("NIP") + ": " + w["PAR_FirmaNIP"].ToString();
                            }
                            // The cached array has 16 entries in a fixed order: 0 stamp, 1
                            // address, 2 full name, 3 labelled NIP, 4 labelled EU NIP, 5 bank, 6
                            // account, 7 invoice description, 8 REGON, 9 voivodeship, 10 county,
                            // 11 commune, 12 post town, 13 PKD, 14 VAT account, 15 town. Anything
                            // that indexes the array depends on this order.
                            m_dicDaneFirmyDoFaktury.Add(SSP_ID,
                                new string[]{
                                    pieczatka,
                                    w["PAR_FirmaAdres"].ToString(),
                                    w["PAR_FirmaNazwa1"].ToString() + " " + w["PAR_FirmaNazwa2"].ToString(),
                                    Napisy.Napis("NIP") + ": " + w["PAR_FirmaNIP"].ToString(),
                                    Napisy.Napis("EU NIP") + ": " + w["PAR_FirmaEuroNIP"].ToString(),
                                    w["PAR_FirmaBank"].ToString(),
                                    w["PAR_FirmaKontoBankowe"].ToString(),
                                    w["PAR_FirmaOpisDoFaktury"].ToString(),
                                    w["PAR_FirmaREGON"].ToString(),
                                    w["PAR_FirmaWojewodztwo"].ToString(),
                                    w["PAR_FirmaPowiat"].ToString(),
                                    w["PAR_FirmaGmina"].ToString(),
                                    w["PAR_FirmaPoczta"].ToString(),
                                    w["PAR_PKD"].ToString(),
                                    w["PAR_FirmaKontoBankoweVAT"].ToString(),
                                    w["PAR_FirmaMiejscowosc"].ToString()
                                }
                            );
                        }
                    }
                }
            }
            return m_dicDaneFirmyDoFaktury[SSP_ID];
        }
#endregion
        /// <summary>
        /// Dodaje powiadomienie dla CHEFA;
        /// </summary>        
        public static void DodajPowiadomienieChef(string Opis, string TekstPowiadomienia)
        {
            // Blank or whitespace-only text is stored as "------", so every notification has
            // visible text; the description is kept as given.
            TekstPowiadomienia = TekstPowiadomienia.Trim();
            if (TekstPowiadomienia.Length == 0)
            {
                TekstPowiadomienia = "------";
            }

            // The add happens under a lock on the shared list itself.
            lock (TekstyPowiadomienCHEF)
            {
                TekstyPowiadomienCHEF.Add(new PowiadomienieChef(Opis, TekstPowiadomienia));
            }
        }

        /// <summary>
        /// Czy można właśnie zarezerwować pobyt dla danego RODID (teoretycznie tylko w sytuacjach watermarka);
        /// </summary>
        public static bool CzyRodzajZasobuJestObslugiwanyZdalnie(int ROZID)
        {
            // Remote handling is possible only when _CzyDzialanieNaInnychObiektachHotelowych is
            // set; an unknown ROZID also gives false.
            if (!_CzyDzialanieNaInnychObiektachHotelowych)
            {
                return false;
            }
            DSRodzajeZasobow.ROZ_RodzajeZasobowRow w = RodzajeZasobow.ROZ_RodzajeZasobow.FindByROZ_ID(ROZID);
            if (w == null)
            {
                return false;
            }
            // Returns true only for a row whose ROZ_LOKID is set, positive and different from
            // Parametry.LOKID, with ROZ_CzyDostepZdalny true. With Parametry.LOKID = 1, a row with
            // ROZ_LOKID 3 and remote access gives true, while ROZ_LOKID 1, 0 or null gives false.
            if (!w.IsROZ_LOKIDNull() && w.ROZ_LOKID > 0 && w.ROZ_LOKID != Parametry.LOKID && w.ROZ_CzyDostepZdalny == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Czy dla zailo właśnie zarezewować pobyt dla danego pokoju (teoretycznie tylko w sytuacjach watermark);
        /// </summary>
        public static bool CzyZasobJestObslugiwanyZdalnie(int ZASID)
        {
            // Looks up the resource in the cached Zasoby set and answers for its resource type; an
            // unknown ZASID gives false.
            DSZasoby.ZAS_ZasobyRow w = Zasoby.ZAS_Zasoby.FindByZAS_ID(ZASID);
            {
                if (w == null)
                {
                    return false;
                }
                return CzyRodzajZasobuJestObslugiwanyZdalnie(w.ZAS_ROZID);
            }
        }


        #region Rodzaje pobytu
        /// <summary>
        /// Pobiera rodzaje pobytu do cache
        /// </summary>
        public static void PobierzRPH()
        {
            // Fresh rows are merged into ListaRPH.ListaWartosci rather than replacing it.
            // DataTable.Merge updates rows that match the target's primary key and adds the
            // others, and rows missing from the new result stay. If the target has no primary key,
            // each call appends every row again.
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            DataSet ds = SqlKomendy.PobierzRPH(m_polaczenie);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DanePobraneKlasa.ListaRPH.ListaWartosci.Merge(ds.Tables[0]);
                }
                ds.Dispose();
            }
        }
        #endregion

        #region RezerwacjeZrodla
        /// <summary>
        /// Pobiera RezerwacjeZrodla do cache
        /// </summary>
        public static void PobierzRZR_RezerwacjeZrodla()
        {
            // Same merge-into-cache pattern as PobierzRPH, applied to the reservation sources
            // list.
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            DataSet ds = SqlKomendy.PobierzRZR(m_polaczenie);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DanePobraneKlasa.ListaRZR_RezerwacjeZrodla.ListaWartosci.Merge(ds.Tables[0]);
                }
                ds.Dispose();
            }
        }
        #endregion
        #region RezerwacjeKanaly
        /// <summary>
        /// Pobiera RezerwacjeKanaly do cache
        /// </summary>
        public static void PobierzRKA_RezerwacjeKanaly()
        {
            // Same merge-into-cache pattern as PobierzRPH, applied to the reservation channels
            // list.
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            DataSet ds = SqlKomendy.PobierzRKA(m_polaczenie);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DanePobraneKlasa.ListaRKA_RezerwacjeKanaly.ListaWartosci.Merge(ds.Tables[0]);
                }
                ds.Dispose();
            }
        }
        #endregion

        #region RezerwacjeSegmenty
        /// <summary>
        /// Pobiera RezerwacjeSegmenty do cache
        /// </summary>
        public static void PobierzRSG_RezerwacjeSegmenty()
        {
            // Same merge-into-cache pattern as PobierzRPH, applied to the reservation segments
            // list.
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            DataSet ds = SqlKomendy.PobierzRSG(m_polaczenie);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DanePobraneKlasa.ListaRSG_RezerwacjeSegmenty.ListaWartosci.Merge(ds.Tables[0]);
                }
                ds.Dispose();
            }
        }
        #endregion

        #region RezerwacjeStatusy
        /// <summary>
        /// Pobiera RezerwacjeStatusy do cache
        /// </summary>
        public static void PobierzRST_RezerwacjeStatusy()
        {
            // Same merge-into-cache pattern as PobierzRPH, applied to the reservation statuses
            // list.
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            DataSet ds = SqlKomendy.PobierzRST(m_polaczenie);
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DanePobraneKlasa.ListaRST_RezerwacjeStatusy.ListaWartosci.Merge(ds.Tables[0]);
                }
                ds.Dispose();
            }
        }
        #endregion

        #region RodzajePobytu

        /// <summary>
        /// pobiera wiersz Rodzaju Pobytu z cache
        /// </summary>
        public static DSRodzajePobytu.PobytyRow PobierzWierszRodzajuPobytu(int ROPID)
        {
            // Returns null when the cached Pobyty table has no row with this ROP_ID, as typed
            // FindBy methods do.
            return DanePobraneKlasa.RodzajePobytu.Pobyty.FindByROP_ID(ROPID);            
        }
        #endregion


        #region Pobiera zawartość z opakowań
        /// <summary>
        /// Pobiera zawartość z opakowań; bufor dla towarów tworzonych z opakowaniami
        /// </summary>
        public static void PobierzZawartosci()
        {
            // Both buffers and the packaging flag are reset first, so after an empty or failed
            // query the buffers are empty and the flag is false.
            int k = 0;
            List<string> t = new List<string>();
            Bufor.ZawartosciJEM.Clear();
            Bufor.LIstaTowarowZZawartosciami.Clear();
            Parametry.CzyUzywamyZdefiniowanychOpakowan = false;
            m_polaczenie = SqlExec.Polacz(m_polaczenie);
            try
            {
                DataSet ds = SqlKomendy.PobierzAROWszystkie(m_polaczenie);
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // For each row, ZawartosciJEM maps the ARTIDJEM key to [Zawartosc,
                        // ARO_WielkoscOpakowania], and LIstaTowarowZZawartosciami collects the
                        // JEM_Nazwa values per ARTID. The flag turns true when the first article
                        // is added.
                        foreach (DataRow w in ds.Tables[0].Rows)
                        {
                            k = WalkaZNullami.Int2Int(w["ARTID"]);
                            // Dictionary.Add throws on a repeated ARTIDJEM. Like any exception in
                            // this block, that ends the loop, is caught by the empty catch, and
                            // leaves the rows added so far in both buffers.
                            Bufor.ZawartosciJEM.Add(WalkaZNullami.String2String(w["ARTIDJEM"]), new decimal[] { WalkaZNullami.Decimal2Decimal(w["Zawartosc"]), WalkaZNullami.Decimal2Decimal(w["ARO_WielkoscOpakowania"]) });
                            if (!Bufor.LIstaTowarowZZawartosciami.TryGetValue(k, out t))
                            {
                                t = new List<string>();
                                t.Add(WalkaZNullami.String2String(w["JEM_Nazwa"]));
                                Bufor.LIstaTowarowZZawartosciami.Add(k, t);
                                Parametry.CzyUzywamyZdefiniowanychOpakowan = true;
                            }
                            else
                            {
                                t.Add(WalkaZNullami.String2String(w["JEM_Nazwa"]));
                            }
                        }
                    }
                    ds.Dispose();
                }

            }
            catch (Exception)
            {
            }
        }



        #endregion





    }
}
