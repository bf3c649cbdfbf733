/*
 * Serves cached reference data such as price lists, payment and discount forms, VAT rates,
 * countries, operators and sales stations, together with fixed or derived default ids and a
 * discounted-price calculation. Data sets are kept in m_dicSlownikDS under a key built by
 * PobierzKluczDelegatow from the data set type and the loader delegates' method names.
 * DSDanePobrane fills that cache and reloads a data set only when the server reports a change in
 * one of its source tables that is newer than the read time stored in m_dicSlownikDatyOdczytuDS.
 * The "ZBufora" lookups first look in that cache under the same key and otherwise fall back to the
 * class's own tables. Cache and read-time updates run under m_lock, while the promotion download
 * time has its own lock.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Narzedzia;
using SQLDostep;
using Zestawienia.DataSety;

namespace DanePobrane
{
    public static partial class DanePobraneKlasa                
    {
        /// <summary>
        /// Sets the price-promotion download time to DateTime.MinValue, the earliest possible
        /// value, so it compares older than any real timestamp. The write happens while
        /// LockDlaPromocjiCenowych is held, so it is serialized with any other code that takes that
        /// lock.
        /// </summary>
        private static void ObslugaSemafora_eventZmianaPRC(object sender, EventArgs e)
        {
            Monitor.Enter(DanePobraneKlasa.LockDlaPromocjiCenowych);
            // The try/finally releases the lock even if the assignment throws.
            try
            {
                DanePobraneKlasa.DataPobraniaPromocjiCenowych = DateTime.MinValue;
            }
            finally
            {
                Monitor.Exit(DanePobraneKlasa.LockDlaPromocjiCenowych);
            }
        }

        public static DataRow PobierzCennikPoId(int idCennika)
        {
            // Resolves the row through the shared PobierzPoId helper, matching on the CEN_ID
            // column of the Cenniki table.
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.Cenniki.CEN_Cenniki, "CEN_ID", idCennika);
        }

        public static DataRow PobierzFormePlatnosciPoId(byte idformyPlatnosci)
        {
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.FormyPlatnosci.FPL_FormyPlatnosci, "FPL_ID", idformyPlatnosci);
        }

        public static DataRow PobierzFormeRabatowaniaPoId(int idFormyRabatowania)
        {
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.FormyRabatowania.FRB_FormyRabatowania, "FRB_ID", idFormyRabatowania);
        }

        /// <summary>
        /// Looks for the discount form in the data set that DSDanePobrane caches for
        /// ListaFormRabatowania. This method never loads that set. If the cache entry is missing,
        /// is not a DSFormyRabatowania, or has no row with this id, it uses
        /// FormyRabatowania.FRB_FormyRabatowania.
        /// </summary>
        public static DSFormyRabatowania.FRB_FormyRabatowaniaRow PobierzFormeRabatowaniaZBufora(int frbId)
        {
            DanePobraneKlasa.SqlKomendyDelegate sqlKomendyDelegate = SqlKomendy.ListaFormRabatowania;
            // The key must be built exactly as DSDanePobrane builds it: the full name of
            // DSFormyRabatowania, then a space, then "ListaFormRabatowania". Any other delegate
            // list would point to a different cache entry.
            string klucz = DanePobraneKlasa.PobierzKluczDelegatow<DSFormyRabatowania>(new DanePobraneKlasa.SqlKomendyDelegate[] { sqlKomendyDelegate });
            if (DanePobraneKlasa.m_dicSlownikDS.ContainsKey(klucz))
            {
                // The "as" cast gives null when the entry under this key holds another DataSet
                // type, and that case falls through to the fallback lookup.
                DSFormyRabatowania dSFormyRabatowania = DanePobraneKlasa.m_dicSlownikDS[klucz] as DSFormyRabatowania;
                if (dSFormyRabatowania != null)
                {
                    DSFormyRabatowania.FRB_FormyRabatowaniaRow fRBFormyRabatowania2 = dSFormyRabatowania.FRB_FormyRabatowania.FindByFRB_ID(frbId);
                    if (fRBFormyRabatowania2 != null)
                    {
                        return fRBFormyRabatowania2;
                    }
                }
            }
            return DanePobraneKlasa.FormyRabatowania.FRB_FormyRabatowania.FindByFRB_ID(frbId);
        }

        /// <summary>
        /// Always returns the constant 1 and reads no loaded data. The other fixed-default methods
        /// below work the same way.
        /// </summary>
        public static byte PobierzIdDomyslnegoARR()
        {
            return 1;
        }

        /// <summary>
        /// Returns the id of the first stay type that is both linked to the venue and marked
        /// default. Failing that, it returns the first linked one, or 0. Example: rows 3 (linked,
        /// not default), 5 (not linked, default), 7 (linked, default): n becomes 3, row 5 is
        /// skipped, and 7 is returned. If row 7 were not default, the result would be 3.
        /// </summary>
        public static int PobierzIdDomyslnegoROP()
        {
            int n = 0;
            if (DanePobraneKlasa.RodzajePobytu == null)
            {
                return 0;
            }
            if (DanePobraneKlasa.RodzajePobytu.Pobyty.Rows.Count == 0)
            {
                return 0;
            }
            foreach (DSRodzajePobytu.PobytyRow pobyty in DanePobraneKlasa.RodzajePobytu.Pobyty)
            {
                // Rows missing from RodzajePobytuZwiazaneZLokalem are ignored even when
                // ROP_CzyDomyslny is set.
                if (DanePobraneKlasa.RodzajePobytuZwiazaneZLokalem.Contains(pobyty.ROP_ID))
                {
                    if (n == 0)
                    {
                        n = pobyty.ROP_ID;
                    }
                    if (pobyty.ROP_CzyDomyslny)
                    {
                        return pobyty.ROP_ID;
                    }
                }
            }
            return n;
        }

        /// <summary>
        /// Returns the ID of the first row in the first table whose CzyWybrany converts to true. It
        /// returns 0 when the data set is null, has no tables, has no rows, or has no selected row.
        /// </summary>
        public static int PobierzIdDomyslnegoRST()
        {
            if (DanePobraneKlasa.ListaRST_RezerwacjeStatusy == null)
            {
                return 0;
            }
            if (DanePobraneKlasa.ListaRST_RezerwacjeStatusy.Tables.Count == 0 || DanePobraneKlasa.ListaRST_RezerwacjeStatusy.Tables[0].Rows.Count == 0)
            {
                return 0;
            }
            foreach (DataRow r in DanePobraneKlasa.ListaRST_RezerwacjeStatusy.Tables[0].Rows)
            {
                if (!WalkaZNullami.Bool2Bool(r["CzyWybrany"]))
                {
                    continue;
                }
                return WalkaZNullami.Int2Int(r["ID"]);
            }
            return 0;
        }

        public static int PobierzIdDomyslnegoCennika()
        {
            return 1;
        }

        public static byte PobierzIdDomyslnegoKRM()
        {
            return 1;
        }

        /// <summary>
        /// Reads the "KON.KOTDefault" semaphore value as a byte. TryParse sets idTypu to 0 on
        /// failure, and that includes text such as "abc" or "300" (too large for a byte). So 0, a
        /// failed parse or no value all give 1, while "5" gives 5.
        /// </summary>
        public static byte PobierzIdDomyslnegoTypuKontrahentow()
        {
            byte idTypu = 0;
            byte.TryParse(Semafory._WartoscSemafora("KON.KOTDefault"), out idTypu);
            // A byte cannot be negative, so this test only catches 0.
            if (idTypu <= 0)
            {
                idTypu = 1;
            }
            return idTypu;
        }

        public static byte PobierzIdDomyslnejATC()
        {
            return 1;
        }

        public static byte PobierzIdDomyslnejFormyPlatnosci()
        {
            return 1;
        }

        public static byte PobierzIdDomyslnejGrupyKontrahentow()
        {
            return 1;
        }

        /// <summary>
        /// Caches the result in m_sDomyslnePanstow, where 0 means not yet resolved. The first row
        /// whose PAN_CzyDomyslne is true wins, and a null flag counts as false. With no flagged row
        /// it takes the first row. With an empty table it stays 0, so the next call scans again.
        /// Once the value is non-zero, this method never recalculates it.
        /// </summary>
        public static short PobierzIdDomyslnegoPanstwa()
        {
            if (DanePobraneKlasa.m_sDomyslnePanstow != 0)
            {
                return DanePobraneKlasa.m_sDomyslnePanstow;
            }
            else
            {
                foreach (DSPanstwa.PAN_PanstwaRow pAnPanstwa in DanePobraneKlasa.Panstwa.PAN_Panstwa)
                {
                    if ((pAnPanstwa.IsPAN_CzyDomyslneNull() ? false : pAnPanstwa.PAN_CzyDomyslne))
                    {
                        // The assignment stores the id in the cache and returns it in one
                        // expression.
                        return DanePobraneKlasa.m_sDomyslnePanstow = pAnPanstwa.PAN_ID;
                    }
                }
                if (DanePobraneKlasa.Panstwa.PAN_Panstwa.Rows.Count > 0)
                {
                    return DanePobraneKlasa.m_sDomyslnePanstow = DanePobraneKlasa.Panstwa.PAN_Panstwa[0].PAN_ID;
                }
                return DanePobraneKlasa.m_sDomyslnePanstow;
            }
        }

        public static string PobierzNazweDomyslnegoPanstwa()
        {
            // With no default country resolved the id is 0, so the result depends on whether a row
            // with PAN_ID 0 exists. With no row the method returns an empty string.
            DSPanstwa.PAN_PanstwaRow pANPanstwaRow = DanePobraneKlasa.Panstwa.PAN_Panstwa.FindByPAN_ID(DanePobraneKlasa.PobierzIdDomyslnegoPanstwa());
            if (pANPanstwaRow == null)
            {
                return string.Empty;
            }
            return pANPanstwaRow.PAN_Nazwa;
        }

        public static byte PobierzIdDomyslnejJEM()
        {
            return 1;
        }

        public static byte PobierzIdDomyslnejWaluty()
        {
            return 1;
        }

        public static DataRow PobierzJMPoId(byte idJM)
        {
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.JednostkiMiary.JEM_JednostkiMiary, "JEM_ID", idJM);
        }

        public static string PobierzNazweDomyslnejWaluty()
        {
            // Always looks up currency id 1, because PobierzIdDomyslnejWaluty returns a constant.
            // A missing row gives an empty string, and so does a DBNull name, since
            // Convert.ToString turns DBNull into an empty string.
            DataRow dataRow = DanePobraneKlasa.PobierzWalutePoId(DanePobraneKlasa.PobierzIdDomyslnejWaluty());
            if (dataRow == null)
            {
                return string.Empty;
            }
            return Convert.ToString(dataRow["WAL_Nazwa"]);
        }

        public static string PobierzSkrotDomyslnejWaluty()
        {
            DataRow dataRow = DanePobraneKlasa.PobierzWalutePoId(DanePobraneKlasa.PobierzIdDomyslnejWaluty());
            if (dataRow == null)
            {
                return string.Empty;
            }
            return Convert.ToString(dataRow["WAL_Skrot"]);
        }

        /// <summary>
        /// Opens a new SqlPolaczenie rather than the shared m_polaczenie, and merges the first
        /// returned table into RAD_RaportyDevEx. DataTable.Merge updates rows with matching primary
        /// keys when the target has a key, and otherwise appends.
        /// </summary>
        public static void PobierzPlikiRachunkow()
        {
            DataSet dataSet = SqlKomendy.PobierzRaportyRachunkow(new SqlPolaczenie());
            DanePobraneKlasa.RaportyPobraneDevEx.RAD_RaportyDevEx.Merge(dataSet.Tables[0]);
        }

        /// <summary>
        /// Same cache-first pattern as PobierzFormeRabatowaniaZBufora, keyed by DSPunktySprzedazy
        /// and ListaPunktowSprzedazy, with StanowiskaSprzedazy as the fallback.
        /// </summary>
        public static DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow PobierzStanowiskoZBufora(int sspId)
        {
            DanePobraneKlasa.SqlKomendyDelegate sqlKomendyDelegate = SqlKomendy.ListaPunktowSprzedazy;
            string klucz = DanePobraneKlasa.PobierzKluczDelegatow<DSPunktySprzedazy>(new DanePobraneKlasa.SqlKomendyDelegate[] { sqlKomendyDelegate });
            if (DanePobraneKlasa.m_dicSlownikDS.ContainsKey(klucz))
            {
                DSPunktySprzedazy dSPunktySprzedazy = DanePobraneKlasa.m_dicSlownikDS[klucz] as DSPunktySprzedazy;
                if (dSPunktySprzedazy != null)
                {
                    DSPunktySprzedazy.SSP_StanowiskaSprzedazyRow sSPStanowiskaSprzedazy2 = dSPunktySprzedazy.SSP_StanowiskaSprzedazy.FindBySSP_ID(sspId);
                    if (sSPStanowiskaSprzedazy2 != null)
                    {
                        return sSPStanowiskaSprzedazy2;
                    }
                }
            }
            return DanePobraneKlasa.StanowiskaSprzedazy.SSP_StanowiskaSprzedazy.FindBySSP_ID(sspId);
        }

        /// <summary>
        /// Same cache-first pattern, keyed by DSTypyZamknieciaRachunku and
        /// ListaTypowZamknieciaRachunku, with TypyZamknieciaRachunku as the fallback.
        /// </summary>
        public static DSTypyZamknieciaRachunku.TZR_TypyZamknieciaRachunkuRow PobierzTypZamknieciaRachunkuZBufora(byte tzrId)
        {
            DanePobraneKlasa.SqlKomendyDelegate sqlKomendyDelegate = SqlKomendy.ListaTypowZamknieciaRachunku;
            string klucz = DanePobraneKlasa.PobierzKluczDelegatow<DSTypyZamknieciaRachunku>(new DanePobraneKlasa.SqlKomendyDelegate[] { sqlKomendyDelegate });
            if (DanePobraneKlasa.m_dicSlownikDS.ContainsKey(klucz))
            {
                DSTypyZamknieciaRachunku dSTypyZamknieciaRachunku = DanePobraneKlasa.m_dicSlownikDS[klucz] as DSTypyZamknieciaRachunku;
                if (dSTypyZamknieciaRachunku != null)
                {
                    DSTypyZamknieciaRachunku.TZR_TypyZamknieciaRachunkuRow tZRTypyZamknieciaRachunku2 = dSTypyZamknieciaRachunku.TZR_TypyZamknieciaRachunku.FindByTZR_ID(tzrId);
                    if (tZRTypyZamknieciaRachunku2 != null)
                    {
                        return tZRTypyZamknieciaRachunku2;
                    }
                }
            }
            return DanePobraneKlasa.TypyZamknieciaRachunku.TZR_TypyZamknieciaRachunku.FindByTZR_ID(tzrId);
        }

        public static DSVAT.VAT_VATRow PobierzVATPoId(int idVatu)
        {
            // The "as" cast turns any row that is not a VAT_VATRow into null, including a null
            // result from the helper.
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.VAT.VAT_VAT, "VAT_ID", idVatu) as DSVAT.VAT_VATRow;
        }

        /// <summary>
        /// Only rates that ListaStawekVATNaDzien returns for the given date are considered. The
        /// first one whose VAT_Nr equals vatNr is returned, or null when there is no list or no
        /// match.
        /// </summary>
        public static DSVAT.VAT_VATRow PobierzVATPoNumerze(byte vatNr, DateTime data)
        {
            DSVAT.VAT_VATDataTable vATVAT = DanePobraneKlasa.ListaStawekVATNaDzien(data);
            if (vATVAT == null)
            {
                return null;
            }
            foreach (DSVAT.VAT_VATRow vATVATRow in vATVAT)
            {
                if (!vATVATRow.VAT_Nr.Equals(vatNr))
                {
                    continue;
                }
                return vATVATRow;
            }
            return null;
        }

        /// <summary>
        /// Maps the VAT_Nr of the symbol's rate, valid today, to a letter: 1 gives "A", 2 gives
        /// "B", up to 7 giving "G". An unknown symbol or any other number falls back to "A". For
        /// example, a rate with VAT_Nr 3 gives "C", and one with VAT_Nr 9 gives "A".
        /// </summary>
        public static string KodStawkiVATPoSymbolu(string SymbolVAT)
        {
            DataRow dataRow = DanePobraneKlasa.PobierzVATPoSymbolu(SymbolVAT);
            if (dataRow == null)
            {
                return "A";
            }
            int nrVat = WalkaZNullami.Int2Int(dataRow["VAT_Nr"]);
            if (nrVat == 1)
            {
                return "A";
            }
            else if (nrVat == 2)
            {
                return "B";
            }
            else if (nrVat == 3)
            {
                return "C";
            }
            else if (nrVat == 4)
            {
                return "D";
            }
            else if (nrVat == 5)
            {
                return "E";
            }
            else if (nrVat == 6)
            {
                return "F";
            }
            else if (nrVat == 7)
            {
                return "G";
            }
            return "A";
        }

        /// <summary>
        /// Trims only the first name before joining the two parts with a space; the surname is used
        /// as stored. An unknown operator id gives an empty string.
        /// </summary>
        public static string NazwiskoIImieOperatora(int OPRID)
        {
            DSOperatorzy.OPR_OperatorzyRow oPROperatorzyRow = DanePobraneKlasa.Operatorzy.OPR_Operatorzy.FindByOPR_ID(OPRID);
            if (oPROperatorzyRow == null)
            {
                return string.Empty;
            }
            return string.Concat(oPROperatorzyRow.OPR_Imie.Trim(), " ", oPROperatorzyRow.OPR_Nazwisko);
        }

        /// <summary>
        /// Scans every VAT row regardless of validity dates and compares symbols exactly, without
        /// trimming and with case respected. Only the first matching row counts: it returns true if
        /// that row is flagged as not taxed, and otherwise the break ends the search with false. No
        /// match also gives false.
        /// </summary>
        public static bool CzyVATNiePodlega(string SymbolVAT)
        {
            foreach (DSVAT.VAT_VATRow vATVAT in DanePobraneKlasa.VAT.VAT_VAT)
            {
                if (!(vATVAT.VAT_Symbol == SymbolVAT))
                {
                    continue;
                }
                if (!vATVAT.VAT_CzyNiePodlega)
                {
                    break;
                }
                return true;
            }
            return false;
        }

        public static DataRow PobierzVATPoSymbolu(string wybranyVat)
        {
            // Uses today's date, so rates valid only on other days are never matched.
            return DanePobraneKlasa.PobierzVATPoSymbolu(wybranyVat, DateTime.Today);
        }

        /// <summary>
        /// Compares symbols after upper-casing and trimming both sides, so " a " matches "A".
        /// Returns the first match among the rates valid on the date, or null.
        /// </summary>
        public static DataRow PobierzVATPoSymbolu(string wybranyVat, DateTime data)
        {
            DSVAT.VAT_VATDataTable vATVAT = DanePobraneKlasa.ListaStawekVATNaDzien(data);
            if (vATVAT == null)
            {
                return null;
            }
            foreach (DSVAT.VAT_VATRow vATVATRow in vATVAT)
            {
                if (!vATVATRow.VAT_Symbol.ToUpper().Trim().Equals(wybranyVat.ToUpper().Trim()))
                {
                    continue;
                }
                return vATVATRow;
            }
            return null;
        }

        public static DataRow PobierzWalutePoId(byte idWaluty)
        {
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.Waluty.WAL_Waluty, "WAL_ID", idWaluty);
        }

        /// <summary>
        /// Passes a currency abbreviation to PobierzPoId as the value to search for in the
        /// WAL_Skrot column, reusing the id-lookup helper for a text column.
        /// </summary>
        public static DataRow PobierzWalutePoNazwie(string nazwa)
        {
            return DanePobraneKlasa.PobierzPoId(DanePobraneKlasa.Waluty.WAL_Waluty, "WAL_Skrot", nazwa);
        }

        /// <summary>
        /// Unlike CzyVATNiePodlega, only rates valid on Data are considered, and symbols are
        /// compared trimmed. An empty list or no match counts as taxable (true). Otherwise the
        /// first match decides, returning the negation of its VAT_CzyNiePodlega.
        /// </summary>
        public static bool CzyStawkaVATPodlegaOpodatkowaniu(string Kod, DateTime Data)
        {
            DSVAT.VAT_VATDataTable vATVAT = DanePobraneKlasa.ListaStawekVATNaDzien(Data);
            if (vATVAT.Rows.Count == 0)
            {
                return true;
            }
            foreach (DSVAT.VAT_VATRow row in vATVAT.Rows)
            {
                if (!(row.VAT_Symbol.Trim() == Kod.Trim()))
                {
                    continue;
                }
                return !row.VAT_CzyNiePodlega;
            }
            return true;
        }

        /// <summary>
        /// Returns the VAT_Nr of the first rate valid on Data whose trimmed symbol equals Kod. It
        /// falls back to 1 when no rates exist for the date or none matches.
        /// </summary>
        public static byte StawkaVAT(string Kod, DateTime Data)
        {
            DSVAT.VAT_VATDataTable vATVAT = DanePobraneKlasa.ListaStawekVATNaDzien(Data);
            if (vATVAT.Rows.Count == 0)
            {
                return 1;
            }
            foreach (DSVAT.VAT_VATRow row in vATVAT.Rows)
            {
                if (!(row.VAT_Symbol.Trim() == Kod.Trim()))
                {
                    continue;
                }
                return row.VAT_Nr;
            }
            return 1;
        }

        /// <summary>
        /// Scans all VAT rows and returns the VAT_Nr of the first valid rate flagged for farmers.
        /// It returns 0 when none qualifies, so callers must treat 0 as "no rate".
        /// </summary>
        public static byte StawkaVATDlaRolnika(DateTime DataVAT)
        {
            byte vATNr = 0;
            foreach (DSVAT.VAT_VATRow row in DanePobraneKlasa.VAT.VAT_VAT.Rows)
            {
                // A row is skipped if it starts after DataVAT, or if it has an end date that is
                // before DataVAT. A row with no end date stays valid from its start onward, and
                // both boundary days count as valid.
                if ((row.VAT_DataOd > DataVAT ? true : !(row.IsVAT_DataDoNull() || row.VAT_DataDo >= DataVAT)))
                {
                    continue;
                }
                if (!row.VAT_CzyStawkaDlaRolnika)
                {
                    continue;
                }
                vATNr = row.VAT_Nr;
                break;
            }
            return vATNr;
        }

        public static decimal ObliczKwoteZRabatem(int DSL_FRBID, decimal DSL_CenaSprzedazyBrutto, byte RodzajObciazenHotelowych)
        {
            // Both multipliers set to 1 apply the discount form's percentage and amount unscaled.
            return DanePobraneKlasa.ObliczKwoteZRabatem(DSL_FRBID, DSL_CenaSprzedazyBrutto, new decimal(1), new decimal(1), RodzajObciazenHotelowych);
        }

        /// <summary>
        /// Returns the price after applying discount form DSL_FRBID. A price of zero or less, or an
        /// unknown form, is returned unchanged. The percentage sets the price change, scaled by
        /// Wspolczynnik. The form's amount, scaled by wspPodzialuKwoty, either replaces the
        /// percentage result or caps it. The result is floored at 0. Example: price 200, percentage
        /// -10, amount 15, both factors 1. The percentage gives -20, which is capped at -15, so the
        /// result is 185.
        /// </summary>
        public static decimal ObliczKwoteZRabatem(int DSL_FRBID, decimal CenaSprzedazyPrzedRabatem, decimal Wspolczynnik, decimal wspPodzialuKwoty, byte RodzajObciazenHotelowych)
        {
            decimal zmianaCeny;
            if (CenaSprzedazyPrzedRabatem <= new decimal(0))
            {
                return CenaSprzedazyPrzedRabatem;
            }
            DSFormyRabatowania.FRB_FormyRabatowaniaRow fRBFormyRabatowania = DanePobraneKlasa.FormyRabatowania.FRB_FormyRabatowania.FindByFRB_ID(DSL_FRBID);
            if (fRBFormyRabatowania == null)
            {
                return CenaSprzedazyPrzedRabatem;
            }
            zmianaCeny = new decimal(0);
            // Hotel charge kinds 1 to 4 need the form's matching flag (stay, board, extra
            // services, other), or the price is left undiscounted. Kind 0 and values above 4 skip
            // these checks.
            if (RodzajObciazenHotelowych > 0)
            {
                if ((RodzajObciazenHotelowych != 1 ? false : !fRBFormyRabatowania.FRB_CzyRabatujePobytHotelowy))
                {
                    return CenaSprzedazyPrzedRabatem;
                }
                if ((RodzajObciazenHotelowych != 2 ? false : !fRBFormyRabatowania.FRB_CzyRabatujeWyzywienieHotelowe))
                {
                    return CenaSprzedazyPrzedRabatem;
                }
                if ((RodzajObciazenHotelowych != 3 ? false : !fRBFormyRabatowania.FRB_CzyRabatujeUslugiDodatkoweHotelowe))
                {
                    return CenaSprzedazyPrzedRabatem;
                }
                if ((RodzajObciazenHotelowych != 4 ? false : !fRBFormyRabatowania.FRB_CzyRabatujeInneHotel))
                {
                    return CenaSprzedazyPrzedRabatem;
                }
            }
            if (fRBFormyRabatowania.FRB_ProcentRabatu != new decimal(0))
            {
                // Change = price × (100 + percentage × Wspolczynnik) / 100 − price, rounded by
                // ZaokraglijKwote. For 200 and -10 this is 180 − 200 = -20.
                zmianaCeny = ZaokraglanieLiczb.ZaokraglijKwote(CenaSprzedazyPrzedRabatem * ((new decimal(100) + fRBFormyRabatowania.FRB_ProcentRabatu * Wspolczynnik) / new decimal(100)) - CenaSprzedazyPrzedRabatem);
            }
            // Multiplying by wspPodzialuKwoty before the zero test means a factor of 0 switches
            // the amount rule off entirely.
            if (fRBFormyRabatowania.FRB_Kwota * wspPodzialuKwoty != new decimal(0))
            {
                if (fRBFormyRabatowania.FRB_ProcentRabatu != new decimal(0))
                {
                    // With a negative percentage the amount limits the discount: any change below
                    // −|amount| × factor is raised to that limit, as in -20 becoming -15.
                    if (fRBFormyRabatowania.FRB_ProcentRabatu < new decimal(0))
                    {
                        if (zmianaCeny < new decimal(-1) * Math.Abs(fRBFormyRabatowania.FRB_Kwota) * wspPodzialuKwoty)
                        {
                            zmianaCeny = ZaokraglanieLiczb.ZaokraglijKwote(new decimal(-1) * Math.Abs(fRBFormyRabatowania.FRB_Kwota) * wspPodzialuKwoty);
                        }
                    }
                    else if (zmianaCeny < Math.Abs(fRBFormyRabatowania.FRB_Kwota) * wspPodzialuKwoty)
                    {
                        // With a positive percentage the amount acts as a minimum surcharge. For
                        // example, a change of 4 with an amount of 10 becomes 10.
                        zmianaCeny = ZaokraglanieLiczb.ZaokraglijKwote(Math.Abs(fRBFormyRabatowania.FRB_Kwota) * wspPodzialuKwoty);
                    }
                }
                else
                {
                    // With no percentage the signed amount is the whole change, so a negative
                    // FRB_Kwota discounts and a positive one surcharges.
                    zmianaCeny = ZaokraglanieLiczb.ZaokraglijKwote(fRBFormyRabatowania.FRB_Kwota * wspPodzialuKwoty);
                }
            }
            decimal cenaPoRabacie = zmianaCeny + CenaSprzedazyPrzedRabatem;
            // An amount larger than the price cannot make it negative. For example, price 30 with
            // amount -50 gives -20, which becomes 0.
            if (cenaPoRabacie < new decimal(0))
            {
                return new decimal(0);
            }
            return cenaPoRabacie;
        }

        /// <summary>
        /// Returns the id of the first closing type that is both an invoice type and assigned to a
        /// sales station. It returns 0 when the table is null or nothing matches.
        /// </summary>
        public static byte PobierzTZRZamykajacyRachunkiFaktura()
        {
            if (DanePobraneKlasa.TypyZamknieciaRachunku == null)
            {
                return 0;
            }
            foreach (DSTypyZamknieciaRachunku.TZR_TypyZamknieciaRachunkuRow tZRTypyZamknieciaRachunku in DanePobraneKlasa.TypyZamknieciaRachunku.TZR_TypyZamknieciaRachunku)
            {
                if (!tZRTypyZamknieciaRachunku.TZR_CzyFaktura)
                {
                    continue;
                }
                if (!tZRTypyZamknieciaRachunku.TZR_CzyPrzypisanaDoSSP)
                {
                    continue;
                }
                return tZRTypyZamknieciaRachunku.TZR_ID;
            }
            return 0;
        }

        /// <summary>
        /// Wraps a single loader delegate and its target table name into the array form of the
        /// overload below. Both forms share one cache entry when the type and the delegate are the
        /// same.
        /// </summary>
        private static T DSDanePobrane<T>(DanePobraneKlasa.SqlKomendyDelegate delegatka, string nazwaTabeli)
        where T : DataSet, new()
        {
            DanePobraneKlasa.SqlKomendyDelegate[] sqlKomendyDelegate = new DanePobraneKlasa.SqlKomendyDelegate[] { delegatka };
            return DanePobraneKlasa.DSDanePobrane<T>(sqlKomendyDelegate, new string[] { nazwaTabeli });
        }

        /// <summary>
        /// Returns the cached T for these delegates and refreshes it first where needed. For each
        /// delegate it asks the server when each of its source tables last changed, runs the
        /// delegate when any changed after the stored read time, and merges the first result table
        /// into the cached table. It then stores a new read time for every table it checked.
        /// nazwyTabel, when given, must have an entry for every delegate index.
        /// </summary>
        private static T DSDanePobrane<T>(DanePobraneKlasa.SqlKomendyDelegate[] delegatki, string[] nazwyTabel)
        where T : DataSet, new()
        {
            bool czyZablokowano;
            int i;
            string[] strArrays;
            bool czyTabelaZmieniona;
            string klucz = DanePobraneKlasa.PobierzKluczDelegatow<T>(delegatki);
            // The empty T instance is created before the arguments are validated. A call with no
            // delegates still leaves an entry in the cache before it throws.
            if (!DanePobraneKlasa.m_dicSlownikDS.ContainsKey(klucz))
            {
                DanePobraneKlasa.m_dicSlownikDS.Add(klucz, Activator.CreateInstance<T>());
            }
            if (delegatki == null || delegatki.Length == 0)
            {
                throw new ArgumentException("Brak wskazanej delegatki do zawołania podczas pobierania danych");
            }
            for (i = 0; i < delegatki.Length; i++)
            {
                czyZablokowano = false;
                // The lock is taken once per delegate rather than for the whole call. Other
                // threads can refresh the cache between delegates, and the final read at the end
                // runs without the lock.
                Monitor.Enter(DanePobraneKlasa.m_lock, ref czyZablokowano);
                try
                {
                    // Gets the database tables whose change times decide whether this delegate's
                    // data is stale. An empty or null result skips both the check and the reload.
                    strArrays = DanePobraneKlasa.PobierzNazweTabeliWBazieDanych(delegatki[i]);
                    czyTabelaZmieniona = false;
                    if ((strArrays == null ? false : strArrays.Length > 0))
                    {
                        string[] strArrays1 = strArrays;
                        for (int j = 0; j < strArrays1.Length; j++)
                        {
                            string nazwaTabeli = strArrays1[j];
                            string kluczTabeli = string.Concat(klucz, nazwaTabeli);
                            // A table never read before compares against DateTime.MinValue, so any
                            // change time the server reports marks it changed and forces the first
                            // load.
                            DateTime dataOdczytu = DateTime.MinValue;
                            if (DanePobraneKlasa.m_dicSlownikDatyOdczytuDS.ContainsKey(kluczTabeli))
                            {
                                dataOdczytu = DanePobraneKlasa.m_dicSlownikDatyOdczytuDS[kluczTabeli];
                            }
                            // The shared connection is replaced with the result of SqlExec.Polacz
                            // for each table checked. That same connection is later handed to the
                            // delegate and used for the server time.
                            DanePobraneKlasa.m_polaczenie = SqlExec.Polacz(DanePobraneKlasa.m_polaczenie);
                            try
                            {
                                DateTime dateTime = SqlKomendy.DataZmianyTabeli(DanePobraneKlasa.m_polaczenie, nazwaTabeli);
                                if (dateTime > dataOdczytu)
                                {
                                    czyTabelaZmieniona = true;
                                    // The first changed table is enough to reload, so the
                                    // remaining tables are not compared. They still receive a new
                                    // read time below.
                                    break;
                                }
                            }
                            catch
                            {
                                if (!DanePobraneKlasa.m_dicSlownikDS.ContainsKey(klucz))
                                {
                                    if (DanePobraneKlasa.m_logBiezacy != null)
                                    {
                                        DanePobraneKlasa.m_logBiezacy.Zapisz(string.Concat("Problem połączenia ale brak tabeli - force odczytu ", typeof(T).Name));
                                    }
                                    czyTabelaZmieniona = true;
                                    break;
                                }
                                else
                                {
                                    if (DanePobraneKlasa.m_logBiezacy != null)
                                    {
                                        DanePobraneKlasa.m_logBiezacy.Zapisz(string.Concat("Problem połączenia ale tabela istnieje ", typeof(T).Name));
                                    }
                                    // Clearing strArrays stops the read-time update below, so the
                                    // next call checks these tables again. The loop keeps going
                                    // over its copy, strArrays1, which can still set
                                    // czyTabelaZmieniona for a later table.
                                    strArrays = null;
                                }
                            }
                        }
                    }
                    if (czyTabelaZmieniona)
                    {
                        // The delegate receives the connection opened during the change check. If
                        // the delegate has no tables to check, czyTabelaZmieniona stays false and the delegate
                        // is never run.
                        DataSet dataSet = delegatki[i](DanePobraneKlasa.m_polaczenie);
                        // A null or table-less result leaves the cached data as it was, yet the
                        // read times are still advanced below.
                        if ((dataSet == null ? false : dataSet.Tables.Count > 0))
                        {
                            DataTable item = dataSet.Tables[0];
                            DataTable dataTable = null;
                            if (nazwyTabel != null)
                            {
                                // With names given, the table is picked by the name at the
                                // delegate's index. Without names, the first table of the cached
                                // set is used for every delegate.
                                dataTable = DanePobraneKlasa.m_dicSlownikDS[klucz].Tables[nazwyTabel[i]];
                            }
                            else
                            {
                                dataTable = DanePobraneKlasa.m_dicSlownikDS[klucz].Tables[0];
                            }
                            DanePobraneKlasa.UzupelnijDane(dataTable, item);
                        }
                    }
                    if ((strArrays == null ? false : strArrays.Length > 0))
                    {
                        string[] strArrays2 = strArrays;
                        for (int k = 0; k < strArrays2.Length; k++)
                        {
                            string kluczTabeli = string.Concat(klucz, strArrays2[k]);
                            DateTime nowaDataOdczytu = DateTime.MinValue;
                            // Read times come from m_dtUstawionaDataOdczytuTabeli when that has
                            // been set. Otherwise they come from SqlKomendy.CzasSQLMinus2Minuty on
                            // the shared connection, so the stored time follows the server clock
                            // rather than the local one.
                            if (DanePobraneKlasa.m_dtUstawionaDataOdczytuTabeli == DateTime.MinValue)
                            {
                                nowaDataOdczytu = SqlKomendy.CzasSQLMinus2Minuty(DanePobraneKlasa.m_polaczenie);
                            }
                            else
                            {
                                nowaDataOdczytu = DanePobraneKlasa.m_dtUstawionaDataOdczytuTabeli;
                            }
                            if (!DanePobraneKlasa.m_dicSlownikDatyOdczytuDS.ContainsKey(kluczTabeli))
                            {
                                DanePobraneKlasa.m_dicSlownikDatyOdczytuDS.Add(kluczTabeli, nowaDataOdczytu);
                            }
                            else
                            {
                                DanePobraneKlasa.m_dicSlownikDatyOdczytuDS[kluczTabeli] = nowaDataOdczytu;
                            }
                        }
                    }
                }
                finally
                {
                    // Exit is called only when Monitor.Enter actually took the lock, which the ref
                    // flag records.
                    if (czyZablokowano)
                    {
                        Monitor.Exit(DanePobraneKlasa.m_lock);
                    }
                }
            }
            if (DanePobraneKlasa.m_logBiezacy != null)
            {
                DanePobraneKlasa.m_logBiezacy.Zapisz(string.Concat("Odczytano ", typeof(T).Name));
            }
            return DanePobraneKlasa.m_dicSlownikDS[klucz] as T;
        }

        /// <summary>
        /// Builds the cache key from the type's full name followed by a space and the method name
        /// of each delegate, in order. An example is "&lt;full name of DSVAT&gt; ListaVAT", where
        /// ListaVAT stands for any loader's method name. Delegates in a different order, or with
        /// another data set type, give a different key and so a separate cache entry.
        /// </summary>
        private static string PobierzKluczDelegatow<T>(DanePobraneKlasa.SqlKomendyDelegate[] delegatki)
        where T : DataSet
        {
            string fullName = typeof(T).FullName;
            SqlKomendyDelegate[] sqlKomendyDelegateArray = delegatki;
            int i;
            for (i = 0; i < sqlKomendyDelegateArray.Length; i++)
            {
                SqlKomendyDelegate sqlKomendyDelegate = sqlKomendyDelegateArray[i];
                fullName = string.Concat(fullName, " ", sqlKomendyDelegate.Method.Name);
            }
            return fullName;
        }

        /// <summary>
        /// Returns the name of the first column, in column order, whose name contains "_ID". For
        /// the columns CEN_Nazwa and CEN_ID it returns "CEN_ID". It returns an empty string when no
        /// column matches.
        /// </summary>
        private static string PobierzNazweKolumnyId(DataTable tabela)
        {
            foreach (DataColumn column in tabela.Columns)
            {
                if (!column.ColumnName.Contains("_ID"))
                {
                    continue;
                }
                return column.ColumnName;
            }
            return string.Empty;
        }        
    }
}
