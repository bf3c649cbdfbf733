/*
 * Reads export data for accounting systems and JPK files from the database, and stores saved JPK
 * files. Every export variant goes through PobranieDanychFK. There, ListaID strips the apostrophes
 * from the control's ID lists and ZakresDat turns the date selection into a from/to pair. One
 * stored procedure then receives the same six parameters, and its whole result comes back as a
 * DataSet. DaneDlaJPK follows the same path with its own procedure and parameters. Saved JPK files
 * live in JPK_JednolitePlikiKontrolne, keyed by name, period dates without time and purpose of
 * filing; JPK_CzyPlikIsnieje and JPK_EdytujPlik use that same key, so an existing file is found
 * and replaced.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy eksportu do systemów finansowo-księgowych i JPK (ExportDoFK, 008). Eksporty dostają wybór z list
    /// i dat tak, jak go podają kontrolki: listy ID jako '1|2|3|' (w apostrofach, separator DaneStale.Separator),
    /// daty jako 'rrrr-mm-dd gg:mm','rrrr-mm-dd gg:mm'. Dane eksportu przygotowują procedury spFKPrzygotujDane*
    /// (jedna na wariant danych eksportu), które dostają listy bez apostrofów i zakres dat jako parametry.
    /// Null, gdy odczyt się nie udał.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Wybór z list i dat
        /// <summary>
        /// Lista ID z kontrolki bez apostrofów, zakończona separatorem, np. "1|2|"
        /// </summary>
        private static string ListaID(string p_strWybrane)
        {
            // Null becomes empty. Every apostrophe is removed, not only the outer ones, and then
            // spaces are trimmed; for example, "'1|2|3'" becomes "1|2|3" before the separator
            // check.
            string Lista = (p_strWybrane ?? string.Empty).Replace("'", string.Empty).Trim();
            // An empty selection stays empty rather than becoming a lone separator, so the
            // procedures receive "" when nothing is chosen. A list that already ends in the
            // separator is not doubled: "1|2|" stays as it is, while "1|2" gets one separator
            // added.
            if (Lista.Length > 0 && !Lista.EndsWith(DaneStale.Separator.ToString()))
                Lista += DaneStale.Separator;
            return Lista;
        }

        /// <summary>
        /// Zakres dat z wyboru dat ('od','do'); koniec zakresu to koniec dnia daty "do"
        /// </summary>
        private static void ZakresDat(string p_strDaty, out DateTime p_datOd, out DateTime p_datDo)
        {
            // Split always yields at least one element, so index 0 and the last index exist even
            // for an empty or one-date string. Null or empty input makes the Parse below throw
            // FormatException, which both callers turn into a null result.
            string[] Daty = (p_strDaty ?? string.Empty).Replace("'", string.Empty).Split(',');
            // Invariant culture keeps parsing independent of the machine's regional settings. The
            // start keeps the time of day it was given with.
            p_datOd = DateTime.Parse(Daty[0].Trim(), CultureInfo.InvariantCulture);
            // The last element is used, so a single date (as PobranieStanowDAX passes) serves as
            // both ends. The time is dropped, one day is added and one minute is taken away: any
            // time on day D gives 23:59 on D, so minute-precision records of the whole last day
            // fall inside the range.
            p_datDo = DateTime.Parse(Daty[Daty.Length - 1].Trim(), CultureInfo.InvariantCulture).Date.AddDays(1).AddMinutes(-1);
        }

        /// <summary>
        /// Wynik procedury przygotowania danych eksportu (wszystkie jej tabele)
        /// </summary>
        private static DataSet PobranieDanychFK(SqlPolaczenie p_sqlPolaczenie, string p_strProcedura, string p_strMagazyny, string p_strKasy,
            string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            DateTime DataOd, DataDo;
            try
            {
                // Only FormatException is caught here. An unparsable date selection gives the
                // caller null, the same result as a database failure below.
                ZakresDat(p_strDaty, out DataOd, out DataDo);
            }
            catch (FormatException)
            {
                return null;
            }
            // The procedure name is concatenated into the command text rather than passed as a
            // parameter, so only the fixed names from the wrappers below reach it. Every such
            // procedure must accept exactly these six parameters by name.
            SqlCommand Komenda = new SqlCommand("dbo." + p_strProcedura);
            Komenda.CommandType = CommandType.StoredProcedure;
            // Each list goes through ListaID, so the procedures always get either a bare list
            // ending in the separator or an empty string.
            Komenda.Parameters.Add("@Magazyny", SqlDbType.NVarChar, 4000).Value = ListaID(p_strMagazyny);
            Komenda.Parameters.Add("@Kasy", SqlDbType.NVarChar, 4000).Value = ListaID(p_strKasy);
            Komenda.Parameters.Add("@Dokumenty", SqlDbType.NVarChar, 4000).Value = ListaID(p_strDokumenty);
            Komenda.Parameters.Add("@DataOd", SqlDbType.DateTime).Value = DataOd;
            Komenda.Parameters.Add("@DataDo", SqlDbType.DateTime).Value = DataDo;
            Komenda.Parameters.Add("@CzyWszystkie", SqlDbType.Bit).Value = p_bCzyWszystkie;
            try
            {
                // All result tables are returned in the order the procedure produces them. Only
                // SQLDostepException becomes null; any other exception reaches the caller.
                return SqlExec.PobierzDataSet(p_sqlPolaczenie, Komenda, true, false);
            }
            catch (SQLDostepException)
            {
                return null;
            }
        }
        #endregion

        #region Dane eksportu
        /// <summary>
        /// Dekretacja dokumentów (tabela spFKPrzygotujDane DSExportFK): wiersz na konto i stronę
        /// </summary>
        public static DataSet PobranieDanychFKTypowe(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            // The wrappers below differ from this one only in the procedure name, so the date and
            // list rules of PobranieDanychFK apply to every variant. What a variant returns
            // depends entirely on its procedure.
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDane", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        /// <summary>
        /// Dokumenty z podziałem na stawki VAT A-G (tabela spFKPrzygotujDaneUproszczone DSExportFKUproszczony)
        /// </summary>
        public static DataSet PobranieDanychFKUproszczone(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczone", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        /// <summary>
        /// Dane eksportu do Symfonii: dokumenty, ich dekretacja, rejestry VAT i rozrachunki (cztery tabele)
        /// </summary>
        public static DataSet PobranieDanychFKSymfonia(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneSymfonia", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKUproszczoneBDF(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczoneBDF", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKUproszczoneAxapta(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczoneAxapta", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKUproszczoneErgo(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczoneErgo", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKUproszczoneFakir(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczoneFakir", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKUproszczoneKS_FKW(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneUproszczoneKS_FKW", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKPelneFakir(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDanePelneFakir", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKDAX(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneDAX", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        /// <summary>
        /// The method name and the procedure string are spelled differently; the procedure string
        /// is what selects the data.
        /// </summary>
        public static DataSet PobranieDanychFKExprtisMagazyn(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneXpertisMagazyn", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKExprtisRozszerzone(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneXpertisRozszerzone", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKPriteno(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDanePriteno", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKProFinn(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneProFinn", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychFKXEMI(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneXEMI", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychImpuls(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneImpuls", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychEnovaTXT(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneEnovaTXT", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychComarchERPMelrevan(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneComarchERP", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        public static DataSet PobranieDanychSAPValrivex(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strKasy, string p_strDokumenty, string p_strDaty, bool p_bCzyWszystkie)
        {
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneSAP", p_strMagazyny, p_strKasy, p_strDokumenty, p_strDaty, p_bCzyWszystkie);
        }

        /// <summary>
        /// Paragony kas (bez wyboru magazynów i dokumentów)
        /// </summary>
        public static DataSet PobranieDanychParagonyPriteno(SqlPolaczenie p_sqlPolaczenie, string p_strKasy, string p_strDaty, bool p_bCzyWszystkie)
        {
            // The warehouse and document lists are passed as empty strings, which ListaID leaves
            // empty, so the procedure receives "" for both.
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujDaneParagonyPriteno", string.Empty, p_strKasy, string.Empty, p_strDaty, p_bCzyWszystkie);
        }

        /// <summary>
        /// Stany magazynów na dzień (p_strDzien: 'rrrr-mm-dd gg:mm' z wyboru dat)
        /// </summary>
        public static DataSet PobranieStanowDAX(SqlPolaczenie p_sqlPolaczenie, string p_strMagazyny, string p_strDzien)
        {
            // The single day string becomes both ends in ZakresDat, so the range runs from the
            // given time to 23:59 of that day. The all-rows flag is always set.
            return PobranieDanychFK(p_sqlPolaczenie, "spFKPrzygotujStanyDAX", p_strMagazyny, string.Empty, string.Empty, p_strDzien, true);
        }

        /// <summary>
        /// Konta księgowe stawek VAT: VAT_ID, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_Konto (tabela "T")
        /// </summary>
        public static DataSet ListaKontDlaVAT(SqlPolaczenie p_sqlPolaczenie)
        {
            // VAT_Konto is '22' followed by the symbol without its trailing spaces; for example,
            // symbol 'A  ' gives '22A'. One rate number can appear in several rows, one per
            // validity start, listed oldest first within each number.
            return OdczytajDS(p_sqlPolaczenie,
                @"select VAT_ID, VAT_Nr, VAT_Symbol, VAT_Procent, '22' + rtrim(VAT_Symbol) as VAT_Konto
                  from VAT_VAT with (nolock) order by VAT_Nr, VAT_DataOd");
        }

        /// <summary>
        /// Dane dla pętli VTECH: dokumenty zakresu dat przepisane do VFK_VtechFK (poprzednie dane tego zakresu są zastępowane)
        /// </summary>
        public static void PrzygotujDaneVtech(SqlPolaczenie p_sqlPolaczenie, DateTime p_datOd, DateTime p_datDo)
        {
            // Unlike the export readers, nothing is caught here, so a failure reaches the caller.
            // The dates are passed as given, without the end-of-day adjustment that ZakresDat
            // applies.
            SqlCommand Komenda = new SqlCommand("dbo.spFKPrzygotujDaneVtech");
            Komenda.CommandType = CommandType.StoredProcedure;
            Komenda.Parameters.Add("@DataOd", SqlDbType.DateTime).Value = p_datOd;
            Komenda.Parameters.Add("@DataDo", SqlDbType.DateTime).Value = p_datDo;
            SqlExec.Wykonaj(p_sqlPolaczenie, Komenda);
        }

        /// <summary>
        /// Zamyka okres (do dnia włącznie) dla wybranych magazynów i kas po wysyłce do FK
        /// </summary>
        public static void spDOK_ZamknijOkresDlaMagazynowKas(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, string p_strMagazyny, string p_strKasy, DateTime p_datDzien, bool p_bCzyZamknac)
        {
            // No catch here either, so failures reach the caller. The lists are normalised by
            // ListaID the same way as for exports.
            SqlCommand Komenda = new SqlCommand("dbo.spDOK_ZamknijOkresDlaMagazynowKas");
            Komenda.CommandType = CommandType.StoredProcedure;
            Komenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            Komenda.Parameters.Add("@Magazyny", SqlDbType.NVarChar, 4000).Value = ListaID(p_strMagazyny);
            Komenda.Parameters.Add("@Kasy", SqlDbType.NVarChar, 4000).Value = ListaID(p_strKasy);
            // Only the date part is sent, so the day is closed as a whole whatever time p_datDzien
            // carries.
            Komenda.Parameters.Add("@Dzien", SqlDbType.DateTime).Value = p_datDzien.Date;
            Komenda.Parameters.Add("@CzyZamknac", SqlDbType.Bit).Value = p_bCzyZamknac;
            SqlExec.Wykonaj(p_sqlPolaczenie, Komenda);
        }
        #endregion

        #region Listy wyboru
        /// <summary>
        /// Stanowiska sprzedaży: ID, nazwa, grupa
        /// </summary>
        public static DataSet WyborPunktowSprzedazy(SqlPolaczenie p_sqlPolaczenie)
        {
            // isnull treats a NULL blocked flag as not blocked. with (nolock) reads without
            // waiting for locks, so rows that are being changed may be seen before they are
            // committed.
            return OdczytajDS(p_sqlPolaczenie,
                "select SSP_ID, SSP_Nazwa, SSP_SSGID from SSP_StanowiskaSprzedazy with (nolock) where isnull(SSP_CzyZablokowane, 0) = 0 order by SSP_Nazwa");
        }
        #endregion

        #region JPK
        /// <summary>
        /// Dane pliku JPK w sześciu tabelach: 0 magazyny, 1 nagłówki dokumentów magazynowych, 2 ich linijki,
        /// 3 wiersze rejestru VAT (kolumny K_10-K_50 ewidencji JPK_V7), 4 faktury, 5 linijki faktur
        /// </summary>
        public static DataSet DaneDlaJPK(SqlPolaczenie p_sqlPolaczenie, string p_strDaty, string p_strLokale, bool p_bCzyMagazyn, bool p_bCzyFakturySprzedazy,
            bool p_bCzyFakturyZakupu, bool p_bCzyFizyczni, bool p_bCzyWgDatSprzedazy, bool p_bCzyUproszczone, int p_iOPRID)
        {
            DateTime DataOd, DataDo;
            try
            {
                // This follows the same rule as PobranieDanychFK: a date selection that does not
                // parse gives null instead of an exception.
                ZakresDat(p_strDaty, out DataOd, out DataDo);
            }
            catch (FormatException)
            {
                return null;
            }
            SqlCommand Komenda = new SqlCommand("dbo.spJPK_DaneDoPliku");
            Komenda.CommandType = CommandType.StoredProcedure;
            Komenda.Parameters.Add("@DataOd", SqlDbType.DateTime).Value = DataOd;
            Komenda.Parameters.Add("@DataDo", SqlDbType.DateTime).Value = DataDo;
            // The premises list is sent in the same bare, separator-terminated form as the export
            // lists.
            Komenda.Parameters.Add("@Lokale", SqlDbType.NVarChar, 4000).Value = ListaID(p_strLokale);
            Komenda.Parameters.Add("@CzyMagazyn", SqlDbType.Bit).Value = p_bCzyMagazyn;
            Komenda.Parameters.Add("@CzyFakturySprzedazy", SqlDbType.Bit).Value = p_bCzyFakturySprzedazy;
            Komenda.Parameters.Add("@CzyFakturyZakupu", SqlDbType.Bit).Value = p_bCzyFakturyZakupu;
            Komenda.Parameters.Add("@CzyFizyczni", SqlDbType.Bit).Value = p_bCzyFizyczni;
            Komenda.Parameters.Add("@CzyWgDatSprzedazy", SqlDbType.Bit).Value = p_bCzyWgDatSprzedazy;
            Komenda.Parameters.Add("@CzyUproszczone", SqlDbType.Bit).Value = p_bCzyUproszczone;
            Komenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            try
            {
                // The six tables come back in the order given in the summary, and callers index
                // them by position, so the procedure's result order must not change.
                // SQLDostepException gives null.
                return SqlExec.PobierzDataSet(p_sqlPolaczenie, Komenda, true, false);
            }
            catch (SQLDostepException)
            {
                return null;
            }
        }

        /// <summary>
        /// Czy w bazie jest już plik JPK o tej nazwie (rodzaju), okresie i celu złożenia
        /// </summary>
        public static bool JPK_CzyPlikIsnieje(SqlPolaczenie p_sqlPolaczenie, string p_strNazwa, DateTime p_datOd, DateTime p_datDo, byte p_byCelZlozenia)
        {
            // Dates are compared without time, matching how JPK_EdytujPlik stores them, and the
            // purpose of filing is kept in JPK_NrKorekty. Any count above zero, including
            // duplicates, means true.
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select count(*) from JPK_JednolitePlikiKontrolne with (nolock)
                  where JPK_Nazwa = @p0 and JPK_DataOd = @p1 and JPK_DataDo = @p2 and JPK_NrKorekty = @p3",
                p_strNazwa, p_datOd.Date, p_datDo.Date, p_byCelZlozenia)) > 0;
        }

        /// <summary>
        /// Zapis pliku JPK: nowy plik (p_bCzyDodacNowy albo brak pliku o tej nazwie, okresie i celu) albo zastąpienie
        /// istniejącego; p_bCzyUsunac usuwa plik o ID p_iID. Zwraca ID pliku, 0 przy błędzie.
        /// </summary>
        public static int JPK_EdytujPlik(SqlPolaczenie p_sqlPolaczenie, int p_iID, string p_strNazwa, DateTime p_datOd, DateTime p_datDo, byte p_byCelZlozenia,
            byte[] p_tab_byTresc, decimal p_decBrutto, decimal p_decNetto, decimal p_decVAT, bool p_bCzyDodacNowy, bool p_bCzyUsunac)
        {
            try
            {
                // Deletion ignores every other argument. The ID comes back only when the delete's
                // result is above zero, so deleting an ID that does not exist gives 0.
                if (p_bCzyUsunac)
                {
                    return WykonajKomende(p_sqlPolaczenie, "delete from JPK_JednolitePlikiKontrolne where JPK_ID = @p0", p_iID) > 0 ? p_iID : 0;
                }
                // With @CzyNowy 0, the newest matching row (the highest ID) is reused. With 1 the
                // lookup is skipped, @ID stays NULL and a new row is always inserted. A new ID is
                // the current maximum plus one (1 for an empty table), and the row starts as not
                // sent. An update replaces only the content and the amounts; name, period, purpose
                // and sent flag stay as they were. The final select returns the ID used.
                SqlCommand Komenda = new SqlCommand(
                    @"declare @ID int
                      if @CzyNowy = 0
                          select @ID = max(JPK_ID) from JPK_JednolitePlikiKontrolne where JPK_Nazwa = @Nazwa and JPK_DataOd = @Od and JPK_DataDo = @Do and JPK_NrKorekty = @Cel
                      if @ID is null
                      begin
                          select @ID = isnull(max(JPK_ID), 0) + 1 from JPK_JednolitePlikiKontrolne
                          insert into JPK_JednolitePlikiKontrolne (JPK_ID, JPK_Nazwa, JPK_Tresc, JPK_DataOd, JPK_DataDo, JPK_KwotaBrutto, JPK_KwotaNetto, JPK_KwotaVAT, JPK_NrKorekty, JPK_CzyWyslane)
                          values (@ID, @Nazwa, @Tresc, @Od, @Do, @Brutto, @Netto, @VAT, @Cel, 0)
                      end
                      else
                          update JPK_JednolitePlikiKontrolne
                          set JPK_Tresc = @Tresc, JPK_KwotaBrutto = @Brutto, JPK_KwotaNetto = @Netto, JPK_KwotaVAT = @VAT
                          where JPK_ID = @ID
                      select @ID");
                Komenda.Parameters.Add("@CzyNowy", SqlDbType.Bit).Value = p_bCzyDodacNowy;
                // The name is cut to 50 characters, the parameter size, before both the lookup and
                // the insert use it.
                Komenda.Parameters.Add("@Nazwa", SqlDbType.NVarChar, 50).Value = StringNieDluzszy(p_strNazwa, 50);
                // Time parts are dropped so the stored period matches the key that
                // JPK_CzyPlikIsnieje compares.
                Komenda.Parameters.Add("@Od", SqlDbType.DateTime).Value = p_datOd.Date;
                Komenda.Parameters.Add("@Do", SqlDbType.DateTime).Value = p_datDo.Date;
                Komenda.Parameters.Add("@Cel", SqlDbType.TinyInt).Value = p_byCelZlozenia;
                // Null content is stored as an empty byte array.
                Komenda.Parameters.Add("@Tresc", SqlDbType.Image).Value = p_tab_byTresc ?? new byte[0];
                Komenda.Parameters.Add("@Brutto", SqlDbType.Decimal).Value = p_decBrutto;
                Komenda.Parameters.Add("@Netto", SqlDbType.Decimal).Value = p_decNetto;
                Komenda.Parameters.Add("@VAT", SqlDbType.Decimal).Value = p_decVAT;
                // The selected ID is converted to int. A SQLDostepException from either branch
                // gives 0.
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, Komenda));
            }
            catch (SQLDostepException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Pliki JPK zapisane w roku (tabela "T"): ID, nazwa, okres, cel złożenia, kwoty, czy wysłany, treść
        /// </summary>
        public static DataSet JPK_ListaPlikow(SqlPolaczenie p_sqlPolaczenie, int p_iRok)
        {
            // Rows are filtered only by the year of the period start, so a period that crosses
            // into the next year is listed under its start year. The content bytes come with every
            // row.
            return OdczytajDS(p_sqlPolaczenie,
                @"select JPK_ID, JPK_Nazwa, JPK_DataOd, JPK_DataDo, JPK_NrKorekty, JPK_KwotaBrutto, JPK_KwotaNetto, JPK_KwotaVAT, JPK_CzyWyslane, JPK_Tresc
                  from JPK_JednolitePlikiKontrolne with (nolock)
                  where year(JPK_DataOd) = @p0
                  order by JPK_DataOd, JPK_ID", p_iRok);
        }
        #endregion
    }
}
