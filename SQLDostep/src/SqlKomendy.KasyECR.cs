/*
 * Connects cash registers with the database: it supplies the data to program a register, records
 * what was programmed, and writes back shifts, receipts, cash documents and orders read from
 * registers. DaneDoProgramowaniaKasy compares the articles currently assigned to a sales point
 * with the snapshot in DKE_DaneKasECR, and marks each article as new, changed, repriced, removed
 * or unchanged. The snapshot-writing methods update DKE_DaneKasECR after programming, so the next
 * read reports only what still differs. A shift is an RO sales header without a close date, and it
 * must be open before receipts are written, because receipts and cash documents attach to the open
 * shift of their sales point. Database failures are turned into false or 0 return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy kas ECR (KasyECR, 016): kasy i ich grupy, dane do programowania kasy (towary stanowiska z AXS_ArtXSsp,
    /// grupy, kasjerzy, formy płatności, dodatkowe kody kreskowe), stan zaprogramowania kasy (DKE_DaneKasECR), zmiana
    /// kasy (DSN_DokumentySprzedazyNaglowki rodzaju RO), transakcje odczytane z kasy (DSR/DSL), dokumenty kasowe
    /// (DKB_DokumentyKasowoBankowe) i zamówienia z kasy (DSZ). Stanowisko kasy wskazuje numer (SSP_Nr) albo ID (SSP_ID).
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Rodzaj dokumentu zmiany sprzedaży (RO - sprzedaż z punktu gastronomicznego)
        /// </summary>
        private const byte DORIDZmianyKasy = (byte)EnumRodzajDokumentu.RO;
        /// <summary>
        /// Rodzaj dokumentu zamówienia (ZAM)
        /// </summary>
        private const byte DORIDZamowienia = (byte)EnumRodzajDokumentu.ZAM;

        #region Listy wyboru
        /// <summary>
        /// Grupy stanowisk sprzedaży, w których są kasy ECR: ID, nazwa, lokal
        /// </summary>
        public static DataSet WyborGrupPunktowSprzedazyECR(SqlPolaczenie p_sqlPolaczenie)
        {
            // A group is listed only when it is not blocked (NULL counts as not blocked) and has
            // at least one unblocked sales point whose SSP_SSTID is in the listed set. An
            // unblocked group without such a point is left out.
            return OdczytajDS(p_sqlPolaczenie,
                @"select SSG_ID, SSG_Nazwa, SSG_LOKID from SSG_StanowiskaSprzedazyGrupy with (nolock)
                  where isnull(SSG_CzyZablokowana, 0) = 0
                    and exists (select 1 from SSP_StanowiskaSprzedazy with (nolock)
                                where SSP_SSGID = SSG_ID and SSP_SSTID in (3, 4, 5, 6, 8, 10, 11, 12, 14) and isnull(SSP_CzyZablokowane, 0) = 0)
                  order by SSG_Nazwa");
        }
        #endregion

        #region Dane do programowania kasy
        /// <summary>
        /// Dane do programowania kasy, pięć tabel w kolejności DaneDoKas: Towary (towary stanowiska z AXS_ArtXSsp z ceną
        /// cennika stanowiska, RodzajOperacji wg stanu w DKE_DaneKasECR: 0 bez zmian, 1 nowy, 2 zmiana, 3 do usunięcia,
        /// 4 zmiana ceny lub kodu), Grupy (kategorie tych towarów), Kelnerzy (operatorzy), FormyPlatnosci,
        /// DodatkoweEAN (kody kreskowe poza pierwszym). Towary usunięte z AXS trafiają do Towary z RodzajOperacji 3;
        /// p_bCzyUsuwane dołącza też towary usunięte z kartoteki. Null, gdy odczyt się nie udał.
        /// </summary>
        public static DataSet DaneDoProgramowaniaKasy(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, bool p_bCzyUsuwane)
        {
            // Towary takes the price from the first line (lowest CEL_ID) of the sales point's
            // price list, or the catalogue price if there is none. The barcode is the article's
            // lowest-AKK_ID code, or empty. The group is the number of its lowest-KAT_ID category,
            // or 1 if it has none. RodzajOperacji is tested in order: no snapshot row gives 1; a
            // different number, name, VAT or key gives 2, even if the price also changed; only
            // then does a different price or barcode give 4. The second branch adds snapshot rows
            // of unassigned articles with 3, and order by sorts both branches together.
            string Komenda =
                @"declare @Teraz smalldatetime
                  set @Teraz = getdate()
                  select ART_ID as ID, AXS_Numer as Numer, ART_Nazwa as Nazwa,
                         isnull((select top 1 AKK_Kod from AKK_ArtykulyKodyKreskowe with (nolock) where AKK_ARTID = ART_ID order by AKK_ID), '') as KodPaskowy,
                         isnull((select top 1 CEL_Cena from CEL_CennikiLinijki with (nolock) where CEL_CENID = SSP_CENID and CEL_ARTID = ART_ID order by CEL_ID), ART_CenaKatalogowa) as CenaSprzedazy,
                         cast(ART_VATNr as int) as StawkaVAT,
                         isnull((select top 1 KAT_Nr from AXK_ArtXKat with (nolock) join KAT_Kategorie with (nolock) on KAT_ID = AXK_KATID where AXK_ARTID = ART_ID order by KAT_ID), 1) as NumerGrupy,
                         cast(AXS_NumerKlawisza as int) as NumerKlawisza,
                         isnull((select JEM_Nazwa from JEM_JednostkiMiary with (nolock) where JEM_ID = ART_JEMIDSprzedazy), '') as JM,
                         isnull(ART_PrecyzjaSprzedazy, 0) as PrecyzjaSprzedazy,
                         cast(case when DKE_ID is null then 1
                                   when DKE_Numer <> AXS_Numer or DKE_Nazwa <> ART_Nazwa or DKE_StawkaVAT <> ART_VATNr or DKE_NumerKlawisza <> AXS_NumerKlawisza then 2
                                   when DKE_CenaSprzedazy <> isnull((select top 1 CEL_Cena from CEL_CennikiLinijki with (nolock) where CEL_CENID = SSP_CENID and CEL_ARTID = ART_ID order by CEL_ID), ART_CenaKatalogowa)
                                     or DKE_KodPaskowy <> isnull((select top 1 AKK_Kod from AKK_ArtykulyKodyKreskowe with (nolock) where AKK_ARTID = ART_ID order by AKK_ID), '') then 4
                                   else 0 end as tinyint) as RodzajOperacji,
                         cast(0 as bit) as CzyOpakowanie, cast(0 as bit) as CzyCenaOtwarta,
                         cast(case when isnull(ART_PrecyzjaSprzedazy, 0) > 0 then 1 else 0 end as bit) as CzySprzedazUlamkow,
                         cast(0 as bit) as CzyZmianaCeny, ART_CzyWazony as CzyWazony
                  from AXS_ArtXSsp with (nolock)
                  join ART_Artykuly with (nolock) on ART_ID = AXS_ARTID
                  join SSP_StanowiskaSprzedazy with (nolock) on SSP_ID = AXS_SSPID
                  left join DKE_DaneKasECR with (nolock) on DKE_SSPID = AXS_SSPID and DKE_ARTID = AXS_ARTID
                  where AXS_SSPID = @p0 and (ART_CzyUsuniety = 0 or @p1 = 1)
                  union all
                  select DKE_ARTID, DKE_Numer, DKE_Nazwa, DKE_KodPaskowy, DKE_CenaSprzedazy, DKE_StawkaVAT, DKE_NumerGrupy, cast(DKE_NumerKlawisza as int), '',
                         DKE_PrecyzjaSprzedazy, cast(3 as tinyint), DKE_CzyOpakowanie, DKE_CzyCenaOtwarta, DKE_CzySprzedazUlamkow, cast(0 as bit), cast(0 as bit)
                  from DKE_DaneKasECR with (nolock)
                  where DKE_SSPID = @p0 and not exists (select 1 from AXS_ArtXSsp with (nolock) where AXS_SSPID = DKE_SSPID and AXS_ARTID = DKE_ARTID)
                  order by Numer

                  select distinct KAT_Nr as Numer, KAT_Nazwa as Nazwa, 0 as DrukarkaZamowien, 1 as KodStawkiVAT
                  from AXS_ArtXSsp with (nolock)
                  join AXK_ArtXKat with (nolock) on AXK_ARTID = AXS_ARTID
                  join KAT_Kategorie with (nolock) on KAT_ID = AXK_KATID
                  where AXS_SSPID = @p0
                  order by KAT_Nr

                  select OPR_ID as ID, OPR_ID as NumerKlucza, rtrim(OPR_Imie) + ' ' + rtrim(OPR_Nazwisko) as Nazwisko, cast(0 as bit) as Kierownik,
                         cast(0 as bit) as StornoPoZamowieniu, cast(0 as bit) as StronoPrzedZamowieniem, cast(0 as bit) as Rabaty, cast(0 as bit) as ZmianaCeny,
                         isnull(cast(OPR_PIN as varchar(20)), '') as PIN, isnull(OPR_Karta, '') as Karta
                  from OPR_Operatorzy with (nolock)
                  where OPR_CzyUsuniety = 0 and OPR_CzyZablokowany = 0
                  order by OPR_ID

                  select FPL_Nr as NumerNaKasie, FPL_Nazwa as Nazwa, FPL_ID
                  from FPL_FormyPlatnosci with (nolock)
                  where FPL_CzyZablokowana = 0
                  order by FPL_Nr

                  select AXS_Numer as NumerTowaru, AKK_Kod as EAN
                  from AXS_ArtXSsp with (nolock)
                  join AKK_ArtykulyKodyKreskowe with (nolock) on AKK_ARTID = AXS_ARTID
                  where AXS_SSPID = @p0
                    and AKK_ID <> (select min(AKK_ID) from AKK_ArtykulyKodyKreskowe with (nolock) where AKK_ARTID = AXS_ARTID)
                  order by AXS_Numer";
            // Pięć tabel wyniku, w kolejności DaneDoKas
            try
            {
                // The SQL refers to the sales point as @p0 and the deleted-articles switch as @p1.
                // Grupy lists every distinct category of the point's articles. Kelnerzy lists all
                // active operators and FormyPlatnosci all unblocked payment forms, both
                // independent of the point. DodatkoweEAN skips each article's lowest AKK_ID, the
                // code already sent as KodPaskowy, so no code appears in both tables. Only
                // SQLDostepException gives null.
                return SqlExec.PobierzDataSet(p_sqlPolaczenie, SqlExec.Komenda(Komenda, p_iSSPID, p_bCzyUsuwane), true, false);
            }
            catch (SQLDostepException)
            {
                return null;
            }
        }

        /// <summary>
        /// Zapisuje w DKE_DaneKasECR towar zaprogramowany w kasie (dopisuje albo poprawia wiersz kasy i artykułu)
        /// </summary>
        public static bool ZapiszZaprogramowanyTowar(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, int p_iARTID, int p_iNumer, string p_strNazwa, int p_iStawkaVAT,
            decimal p_decCena, string p_strKodPaskowy, int p_iNumerGrupy, int p_iNumerKlawisza, bool p_bCzyCenaOtwarta, bool p_bCzyOpakowanie,
            bool p_bCzySprzedazUlamkow, byte p_byPrecyzja)
        {
            try
            {
                // This is an upsert keyed by sales point and article. An existing row gets all the
                // programmed values and a new save time. Otherwise a row is inserted with an ID
                // one above the current maximum, and with code type, menu level and order printer
                // set to 0, which later updates leave unchanged. The visible number copies the
                // number, and the key number is narrowed to short, so it must fit that range.
                // DaneDoProgramowaniaKasy compares against these stored values, so saving exactly
                // what was sent makes the article read as 0 next time.
                WykonajKomende(p_sqlPolaczenie,
                    @"if exists (select 1 from DKE_DaneKasECR where DKE_SSPID = @p0 and DKE_ARTID = @p1)
                          update DKE_DaneKasECR
                          set DKE_Numer = @p2, DKE_Nazwa = @p3, DKE_StawkaVAT = @p4, DKE_CenaSprzedazy = @p5, DKE_KodPaskowy = @p6,
                              DKE_NumerGrupy = @p7, DKE_NumerKlawisza = @p8, DKE_CzyCenaOtwarta = @p9, DKE_CzyOpakowanie = @p10,
                              DKE_CzySprzedazUlamkow = @p11, DKE_PrecyzjaSprzedazy = @p12, DKE_NumerTowaruWidoczny = @p2, DKE_DataZapisu = getdate()
                          where DKE_SSPID = @p0 and DKE_ARTID = @p1
                      else
                          insert into DKE_DaneKasECR (DKE_ID, DKE_SSPID, DKE_ARTID, DKE_Numer, DKE_Nazwa, DKE_StawkaVAT, DKE_CenaSprzedazy, DKE_KodPaskowy,
                              DKE_TypKodu, DKE_NumerGrupy, DKE_NumerKlawisza, DKE_PoziomMenu, DKE_CzyCenaOtwarta, DKE_CzyOpakowanie, DKE_CzySprzedazUlamkow,
                              DKE_PrecyzjaSprzedazy, DKE_NumerTowaruWidoczny, DKE_DataZapisu, DKE_DrukarkaZamowien)
                          values ((select isnull(max(DKE_ID), 0) + 1 from DKE_DaneKasECR), @p0, @p1, @p2, @p3, @p4, @p5, @p6,
                              0, @p7, @p8, 0, @p9, @p10, @p11, @p12, @p2, getdate(), 0)",
                    p_iSSPID, p_iARTID, p_iNumer, StringNieDluzszy(p_strNazwa, 50), p_iStawkaVAT, p_decCena, StringNieDluzszy(p_strKodPaskowy, 50),
                    p_iNumerGrupy, (short)p_iNumerKlawisza, p_bCzyCenaOtwarta, p_bCzyOpakowanie, p_bCzySprzedazUlamkow, p_byPrecyzja);
                return true;
            }
            catch (SQLDostepException)
            {
                // Any database failure becomes false, without saying which part failed.
                return false;
            }
        }

        /// <summary>
        /// Usuwa z DKE_DaneKasECR towar wykreślony z kasy
        /// </summary>
        public static bool UsunZaprogramowanyTowar(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, int p_iARTID)
        {
            try
            {
                // After deletion, an article still assigned to the point reads as new (1) on the
                // next DaneDoProgramowaniaKasy, and one no longer assigned stops being reported as
                // 3.
                WykonajKomende(p_sqlPolaczenie, "delete from DKE_DaneKasECR where DKE_SSPID = @p0 and DKE_ARTID = @p1", p_iSSPID, p_iARTID);
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Zapisuje w DKE_DaneKasECR nową cenę i kod kreskowy towaru zaprogramowanego w kasie
        /// </summary>
        public static bool ZapiszZmianeCenyZaprogramowanegoTowaru(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, int p_iARTID, decimal p_decCena, string p_strKodPaskowy)
        {
            try
            {
                // Only the price, barcode and save time change, which are the values
                // RodzajOperacji 4 checks. With no matching row nothing is updated, and the method
                // still returns true.
                WykonajKomende(p_sqlPolaczenie,
                    "update DKE_DaneKasECR set DKE_CenaSprzedazy = @p2, DKE_KodPaskowy = @p3, DKE_DataZapisu = getdate() where DKE_SSPID = @p0 and DKE_ARTID = @p1",
                    p_iSSPID, p_iARTID, p_decCena, StringNieDluzszy(p_strKodPaskowy, 50));
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Usuwa z bazy cały stan zaprogramowania kasy (po wyczyszczeniu bazy towarów kasy)
        /// </summary>
        public static bool UsunDaneKasy(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID)
        {
            try
            {
                // This clears the point's whole snapshot, so every assigned article reads as new
                // on the next read and no removals are reported.
                WykonajKomende(p_sqlPolaczenie, "delete from DKE_DaneKasECR where DKE_SSPID = @p0", p_iSSPID);
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }
        #endregion

        #region Zmiana kasy i transakcje z kasy
        /// <summary>
        /// Czy w grupie stanowisk sprzedaży jest otwarta zmiana (dokument RO bez daty zamknięcia)
        /// </summary>
        public static bool CzyZmianaOtwarta(SqlPolaczenie p_sqlPolaczenie, int p_iSSGID)
        {
            // Counts open, not cancelled RO headers of every sales point in the group, so one open
            // shift anywhere in the group is enough. The group ID is sent as short.
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select count(*) from DSN_DokumentySprzedazyNaglowki with (nolock)
                  join SSP_StanowiskaSprzedazy with (nolock) on SSP_ID = DSN_SSPID
                  where SSP_SSGID = @p0 and DSN_DORID = @p1 and DSN_DataZamkniecia is null and DSN_CzyAnulowany = 0",
                (short)p_iSSGID, DORIDZmianyKasy)) > 0;
        }

        /// <summary>
        /// Otwiera zmianę kasy o numerze stanowiska (dokument RO z datą otwarcia); otwarta już zmiana zostaje
        /// </summary>
        public static bool SystemZewnetrznyOtwarcieZmiany(SqlPolaczenie p_sqlPolaczenie, int p_iNrKasy, DateTime p_datCzas, string p_strOpis)
        {
            try
            {
                // The sales point is found by its number, not its ID, and an unknown number raises
                // an error instead of inserting. If the point already has an open, not cancelled
                // RO header, nothing is written and true is still returned. Otherwise the number
                // is one above the highest RO number across all points, so 'RO/7' follows 6.
                // Document date and opening time are both p_datCzas. If no operator is logged in,
                // the lowest operator ID is used.
                WykonajKomende(p_sqlPolaczenie,
                    @"declare @SSPID int, @ID bigint, @Nr int
                      select @SSPID = SSP_ID from SSP_StanowiskaSprzedazy where SSP_Nr = @p0
                      if @SSPID is null
                          raiserror('Brak stanowiska sprzedaży o numerze %d', 16, 1, @p0)
                      else if not exists (select 1 from DSN_DokumentySprzedazyNaglowki where DSN_SSPID = @SSPID and DSN_DORID = @p3 and DSN_DataZamkniecia is null and DSN_CzyAnulowany = 0)
                      begin
                          exec dbo.spPodajIDDlaTabeli 'DSN_DokumentySprzedazyNaglowki', @ID output
                          select @Nr = isnull(max(DSN_NrDokumentu), 0) + 1 from DSN_DokumentySprzedazyNaglowki where DSN_DORID = @p3
                          insert into DSN_DokumentySprzedazyNaglowki (DSN_ID, DSN_SSPID, DSN_OPRID, DSN_DORID, DSN_NrDokumentu, DSN_PelnyNrDokumentu,
                              DSN_DataModyfikacji, DSN_CzyPodlegaRozchodowi, DSN_CzyAnulowany, DSN_OpisDokumentu, DSN_DataDokumentu, DSN_CzyKwotaNetto,
                              DSN_CzyWystawicFaktureVAT, DSN_CzyWystawicZVATEM22, DSN_CzyWyslane, DSN_DataOtwarcia)
                          values (@ID, @SSPID, isnull(@p4, (select min(OPR_ID) from OPR_Operatorzy)), @p3, @Nr, 'RO/' + cast(@Nr as varchar(10)), getdate(), 1, 0, @p2, @p1, 0, 0, 0, 0, @p1)
                      end",
                    p_iNrKasy, p_datCzas, StringNieDluzszy(p_strOpis, 1000), DORIDZmianyKasy, OperatorZadania());
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Zamyka otwartą zmianę kasy o numerze stanowiska (data zamknięcia: ostatni rachunek zmiany albo teraz)
        /// </summary>
        public static bool SystemZewnetrznyZamkniecieZmiany(SqlPolaczenie p_sqlPolaczenie, int p_iNrKasy)
        {
            try
            {
                // Closes every open RO header of the points with that number. The closing time is
                // the latest receipt close time in that shift, or the current time if the shift
                // has no receipts. With no open shift nothing changes and true is returned. The
                // closing operator is NULL when nobody is logged in.
                WykonajKomende(p_sqlPolaczenie,
                    @"update DSN_DokumentySprzedazyNaglowki
                      set DSN_DataZamkniecia = isnull((select max(DSR_DataZamkniecia) from DSR_DokumentySprzedazyRachunki where DSR_DSNID = DSN_ID), getdate()),
                          DSN_OPRIDZamykajacy = @p2, DSN_DataModyfikacji = getdate()
                      where DSN_DORID = @p1 and DSN_DataZamkniecia is null and DSN_CzyAnulowany = 0
                        and DSN_SSPID in (select SSP_ID from SSP_StanowiskaSprzedazy where SSP_Nr = @p0)",
                    p_iNrKasy, DORIDZmianyKasy, OperatorZadania());
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Transakcja odczytana z kasy (paragon) na otwartej zmianie kasy: rachunek zapłacony formą płatności
        /// i jego linijki. p_strLinijki: po pięć pól rozdzielonych DaneStale.Separator na linijkę - numer towaru
        /// (AXS_Numer stanowiska albo ART_Nr), ilość, cena brutto, 1, 0. p_iNumer: numer paragonu kasy.
        /// </summary>
        public static bool SystemZewnetrznyTransakcjaZNumeremIOpisem(SqlPolaczenie p_sqlPolaczenie, int p_iNrKasy, byte p_byFPLID, bool p_bCzyZaplacony,
            int p_iOPRID, string p_strLinijki, DateTime p_datCzas, int p_iNumer, string p_strOpis)
        {
            List<object[]> Linijki = new List<object[]>();
            // Fields are split on the separator and read in groups of five. Only the first three
            // of each group are used; the fourth and fifth are skipped.
            string[] Pola = (p_strLinijki ?? string.Empty).Split(DaneStale.Separator);
            // The loop needs only three fields left, so a last group cut short after the price is
            // still read. For example, with '|' as separator, "101|2|3,50|1|0|" splits into six
            // fields: i=0 reads 101, 2 and 3.50, and then i=5 fails 7<6 and the loop stops.
            for (int i = 0; i + 2 < Pola.Length; i += 5)
            {
                int Numer;
                decimal Ilosc, Cena;
                // Commas become dots, so both "3,50" and "3.50" parse as 3.50 under invariant
                // culture. A group with any unparsable number is dropped silently, and the
                // remaining groups are still written.
                if (!int.TryParse(Pola[i].Trim(), out Numer)
                    || !decimal.TryParse(Pola[i + 1].Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Ilosc)
                    || !decimal.TryParse(Pola[i + 2].Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Cena))
                    continue;
                Linijki.Add(new object[] { Numer, Ilosc, Cena });
            }
            // With no usable line nothing is written and true is returned, so no empty receipt is
            // created.
            if (Linijki.Count == 0)
                return true;
            // Nothing here puts the receipt and its lines into one transaction. A failure after
            // the receipt insert leaves the receipt and the earlier lines written, and the method
            // returns false.
            try
            {
                // Finds the latest open RO shift of the point numbered p_iNrKasy, and raises an
                // error when there is none. The receipt number is one above the highest in that
                // shift. Opening and closing time are both p_datCzas, the register's receipt
                // number and the forced payment form are stored, and the new ID is selected back.
                object DSRID = OdczytajWartoscZBledem(p_sqlPolaczenie,
                    @"declare @SSPID int, @SSGID smallint, @DSNID bigint, @ID bigint, @Nr int
                      select @SSPID = SSP_ID, @SSGID = SSP_SSGID from SSP_StanowiskaSprzedazy where SSP_Nr = @p0
                      select @DSNID = max(DSN_ID) from DSN_DokumentySprzedazyNaglowki where DSN_SSPID = @SSPID and DSN_DORID = @p1 and DSN_DataZamkniecia is null and DSN_CzyAnulowany = 0
                      if @DSNID is null
                          raiserror('Brak otwartej zmiany kasy %d', 16, 1, @p0)
                      else
                      begin
                          exec dbo.spPodajIDDlaTabeli 'DSR_DokumentySprzedazyRachunki', @ID output
                          select @Nr = isnull(max(DSR_NrRachunku), 0) + 1 from DSR_DokumentySprzedazyRachunki where DSR_DSNID = @DSNID
                          insert into DSR_DokumentySprzedazyRachunki (DSR_ID, DSR_NrRachunku, DSR_NumerParagonuFiskalnego, DSR_Opis, DSR_DSNID, DSR_SSPID, DSR_SSGID,
                              DSR_OPRID, DSR_DataOtwarcia, DSR_DataZamkniecia, DSR_Telefon, DSR_CzyRachunekNaWynos, DSR_CzyZaplacony, DSR_CzyRachunekZKontrolaSalda,
                              DSR_CzyWyslane, DSR_CzyZaliczka, DSR_CzyWykorzystanoZaliczke, DSR_CzyRachunekDoWziecia, DSR_CzyRachunekUkryty, DSR_FPLIDWymuszona,
                              DSR_DopisanyDoRachunkuHotelowego)
                          values (@ID, @Nr, @p2, @p3, @DSNID, @SSPID, @SSGID, @p4, @p5, @p5, '', 0, @p6, 0, 0, 0, 0, 0, 0, @p7, 0)
                          select @ID
                      end",
                    p_iNrKasy, DORIDZmianyKasy, p_iNumer, StringNieDluzszy(p_strOpis, 150), p_iOPRID, p_datCzas, p_bCzyZaplacony, p_byFPLID);
                // Position numbers start at 1 and follow the order of the usable lines, not the
                // raw field groups.
                short NrPozycji = 0;
                foreach (object[] Linijka in Linijki)
                {
                    NrPozycji++;
                    // The article is looked up first by the point's AXS_Numer, then by the lowest
                    // ART_ID with that ART_Nr; if neither exists, an error is raised. The VAT rate
                    // is the one valid on p_datCzas with the latest start. Net price is gross
                    // times 100 divided by (100 plus rate), rounded to 2 places: 3.50 at 23 gives
                    // 350/123 = 2.8455, stored as 2.85. KwotaFP1 is quantity times gross: 2 × 3.50
                    // = 7.00. A missing rate counts as 0 with an empty symbol, and a missing unit
                    // counts as 1.
                    WykonajKomende(p_sqlPolaczenie,
                        @"declare @SSPID int, @DSNID bigint, @ARTID int, @JEMID tinyint, @VATNr tinyint, @VATProcent decimal(9, 3), @VATSymbol char(3), @ID bigint
                          select @SSPID = DSR_SSPID, @DSNID = DSR_DSNID from DSR_DokumentySprzedazyRachunki where DSR_ID = @p0
                          select @ARTID = AXS_ARTID from AXS_ArtXSsp where AXS_SSPID = @SSPID and AXS_Numer = @p1
                          if @ARTID is null
                              select @ARTID = min(ART_ID) from ART_Artykuly where ART_Nr = @p1
                          if @ARTID is null
                              raiserror('Brak towaru o numerze %d', 16, 1, @p1)
                          else
                          begin
                              select @JEMID = ART_JEMIDSprzedazy, @VATNr = ART_VATNr from ART_Artykuly where ART_ID = @ARTID
                              select top 1 @VATProcent = VAT_Procent, @VATSymbol = VAT_Symbol from VAT_VAT
                              where VAT_Nr = @VATNr and VAT_DataOd <= @p5 and (VAT_DataDo is null or VAT_DataDo >= @p5) order by VAT_DataOd desc
                              exec dbo.spPodajIDDlaTabeli 'DSL_DokumentySprzedazyLinijki', @ID output
                              insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_DSRID, DSL_SSPID, DSL_ARTID, DSL_FPLID1, DSL_OPRID, DSL_NrPozycji,
                                  DSL_DLTID, DSL_DLSID, DSL_CenaSprzedazyNetto, DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_CenaBonowaniaNetto,
                                  DSL_CenaBonowaniaBrutto, DSL_Ilosc, DSL_JEMIDSprzedazy, DSL_VATProcent, DSL_VATSymbol, DSL_DataOperacji, DSL_CzyBrutto,
                                  DSL_CzyZawieszenie, DSL_CzyRozchodowano, DSL_CzyRozchodowywac, DSL_CzyKwotaFP1PobranaZKarty, DSL_CzyKwotaFP2PobranaZKarty,
                                  DSL_CzyWydanieGratisu, DSL_KwotaFP1)
                              values (@ID, @DSNID, @p0, @SSPID, @ARTID, @p6, @p4, @p7,
                                  1, 1, round(@p3 * 100 / (100 + isnull(@VATProcent, 0)), 2), @p3, @p3, round(@p3 * 100 / (100 + isnull(@VATProcent, 0)), 2),
                                  @p3, @p2, isnull(@JEMID, 1), isnull(@VATProcent, 0), isnull(@VATSymbol, ''), @p5, 1,
                                  0, 0, 1, 0, 0, 0, round(@p2 * @p3, 2))
                          end",
                        Convert.ToInt64(DSRID), (int)Linijka[0], (decimal)Linijka[1], (decimal)Linijka[2], p_iOPRID, p_datCzas, p_byFPLID, NrPozycji);
                }
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                // Convert.ToInt64 throws InvalidCastException when the receipt query returns a
                // database null; that case also ends in false.
                return false;
            }
        }

        /// <summary>
        /// Transakcja odczytana z kasy (rekord bufora sprzedaży kasy POSNET): jak SystemZewnetrznyTransakcjaZNumeremIOpisem
        /// </summary>
        public static bool SystemZewnetrznyTransakcjaECR(SqlPolaczenie p_sqlPolaczenie, int p_iNrKasy, byte p_byFPLID, bool p_bCzyZaplacony,
            int p_iOPRID, string p_strLinijki, DateTime p_datCzas, int p_iNumer, string p_strOpis)
        {
            // Behaves the same as the method it calls, so changes to receipt writing belong there.
            return SystemZewnetrznyTransakcjaZNumeremIOpisem(p_sqlPolaczenie, p_iNrKasy, p_byFPLID, p_bCzyZaplacony, p_iOPRID, p_strLinijki, p_datCzas, p_iNumer, p_strOpis);
        }

        /// <summary>
        /// Dodaje (p_lID 0) albo poprawia dokument kasowo-bankowy (DKB); zwraca jego ID, 0 przy błędzie. Dokument
        /// stanowiska sprzedaży trafia na otwartą zmianę tego stanowiska.
        /// </summary>
        public static long EdytujDokumentKasowoBankowy(SqlPolaczenie p_sqlPolaczenie, long p_lID, DateTime p_datDataDokumentu, int p_iSSPID, string p_strOpis,
            byte p_byDORID, int p_iKONID, decimal p_decKwota, long p_lFVNID, long p_lDSRID, long p_lDSNID, int p_iOPRID, byte p_byFPLID, short p_iDOGID,
            long p_lRZNID, long p_lRZMID, bool p_bCzyZaplataRachunkuHotelowego, object p_DKRID)
        {
            try
            {
                // The open RO shift of p_iSSPID is looked up first, but it is stored only on
                // insert, as the current shift; with no open shift it is NULL. An ID above zero
                // updates that row, and the same ID is returned even when no such row exists. A
                // new document's number is one above the highest of its kind, prefixed 'KP/' for
                // kind 101, 'KW/' for 102 and nothing otherwise; for example, 'KP/13' follows 12.
                // Zero reference IDs are sent as null.
                return WalkaZNullami.Long2Long(OdczytajWartoscZBledem(p_sqlPolaczenie,
                    @"declare @ID bigint, @Nr int, @Zmiana bigint
                      set @ID = @p0
                      select @Zmiana = max(DSN_ID) from DSN_DokumentySprzedazyNaglowki where DSN_SSPID = @p2 and DSN_DORID = @p16 and DSN_DataZamkniecia is null and DSN_CzyAnulowany = 0
                      if @ID > 0
                          update DKB_DokumentyKasowoBankowe
                          set DKB_DataDokumentu = @p1, DKB_SSPID = @p2, DKB_Opis = @p3, DKB_DORID = @p4, DKB_KONID = @p5, DKB_Kwota = @p6, DKB_FVNID = @p7,
                              DKB_DSRID = @p8, DKB_DSNID = @p9, DKB_OPRID = @p10, DKB_FPLID = @p11, DKB_DOGID = @p12, DKB_RZNID = @p13, DKB_RZMID = @p14,
                              DKB_CzyZaplataRachunkuHotelowego = @p15, DKB_DKRID = @p17, DKB_DataModyfikacji = getdate()
                          where DKB_ID = @ID
                      else
                      begin
                          exec dbo.spPodajIDDlaTabeli 'DKB_DokumentyKasowoBankowe', @ID output
                          select @Nr = isnull(max(DKB_NrDokumentu), 0) + 1 from DKB_DokumentyKasowoBankowe where DKB_DORID = @p4
                          insert into DKB_DokumentyKasowoBankowe (DKB_ID, DKB_DataDokumentu, DKB_SSPID, DKB_Opis, DKB_DORID, DKB_KONID, DKB_Kwota, DKB_FVNID,
                              DKB_DSRID, DKB_DSNID, DKB_NrDokumentu, DKB_PelnyNrDokumentu, DKB_DataZalozenia, DKB_OPRID, DKB_FPLID, DKB_DOGID, DKB_RZNID,
                              DKB_RZMID, DKB_DSNIDBiezacejZmiany, DKB_CzyWyslane, DKB_CzyZaplataRachunkuHotelowego, DKB_DKRID)
                          values (@ID, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @Nr, case @p4 when 101 then 'KP/' when 102 then 'KW/' else '' end + cast(@Nr as varchar(10)),
                              getdate(), @p10, @p11, @p12, @p13, @p14, @Zmiana, 0, @p15, @p17)
                      end
                      select @ID",
                    p_lID, p_datDataDokumentu, p_iSSPID, StringNieDluzszy(p_strOpis, 1000), p_byDORID, ZeroJakoNull(p_iKONID), p_decKwota, ZeroJakoNull(p_lFVNID),
                    ZeroJakoNull(p_lDSRID), ZeroJakoNull(p_lDSNID), p_iOPRID, p_byFPLID, ZeroJakoNull(p_iDOGID), ZeroJakoNull(p_lRZNID), ZeroJakoNull(p_lRZMID),
                    p_bCzyZaplataRachunkuHotelowego, DORIDZmianyKasy, p_DKRID));
            }
            catch (SQLDostepException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Zamówienie odczytane z kasy: nagłówek zamówienia (DSN rodzaju ZAM) stanowiska i jego linijki.
        /// p_strLinijki: po cztery pola rozdzielone DaneStale.Separator na linijkę - ID artykułu, ilość, data dostawy, porcja.
        /// </summary>
        public static bool ZapiszZamowienieZKasyECR(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, DateTime p_datData, string p_strLinijki, string p_strOpis, int p_iOPRID)
        {
            // Fields are read in groups of four: article ID, quantity, an optional delivery date,
            // and a fourth field that is not used.
            string[] Pola = (p_strLinijki ?? string.Empty).Split(DaneStale.Separator);
            try
            {
                // The ZAM header is inserted before any line is parsed, so input with no usable
                // lines still creates an empty order. Its number is one above the highest ZAM
                // number, its full number is 'ZAM/' followed by that number, and it is marked as
                // not subject to stock issue.
                object DSNID = OdczytajWartoscZBledem(p_sqlPolaczenie,
                    @"declare @ID bigint, @Nr int
                      exec dbo.spPodajIDDlaTabeli 'DSN_DokumentySprzedazyNaglowki', @ID output
                      select @Nr = isnull(max(DSN_NrDokumentu), 0) + 1 from DSN_DokumentySprzedazyNaglowki where DSN_DORID = @p1
                      insert into DSN_DokumentySprzedazyNaglowki (DSN_ID, DSN_SSPID, DSN_OPRID, DSN_DORID, DSN_NrDokumentu, DSN_PelnyNrDokumentu,
                          DSN_DataModyfikacji, DSN_CzyPodlegaRozchodowi, DSN_CzyAnulowany, DSN_OpisDokumentu, DSN_DataDokumentu, DSN_CzyKwotaNetto,
                          DSN_CzyWystawicFaktureVAT, DSN_CzyWystawicZVATEM22, DSN_CzyWyslane)
                      values (@ID, @p0, @p4, @p1, @Nr, 'ZAM/' + cast(@Nr as varchar(10)), getdate(), 0, 0, @p3, @p2, 0, 0, 0, 0)
                      select @ID",
                    p_iSSPID, DORIDZamowienia, p_datData, StringNieDluzszy(p_strOpis, 1000), p_iOPRID);
                short NrPozycji = 0;
                // Two fields are enough to read a line. An unparsable ID or quantity skips the
                // group.
                for (int i = 0; i + 1 < Pola.Length; i += 4)
                {
                    int ARTID;
                    decimal Ilosc;
                    if (!int.TryParse(Pola[i].Trim(), out ARTID)
                        || !decimal.TryParse(Pola[i + 1].Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out Ilosc))
                        continue;
                    DateTime Dostawa;
                    // A missing or unparsable delivery date falls back to the order date
                    // p_datData.
                    if (i + 2 >= Pola.Length || !DateTime.TryParse(Pola[i + 2].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out Dostawa))
                        Dostawa = p_datData;
                    // The position is counted before the insert, and the insert copies from
                    // ART_Artykuly. An ID with no matching article therefore writes nothing but
                    // still uses up a position number.
                    NrPozycji++;
                    // Order lines carry zero prices and VAT. The delivery date goes into
                    // DSL_DataZamowienia, and the unit comes from the article.
                    WykonajKomende(p_sqlPolaczenie,
                        @"declare @ID bigint
                          exec dbo.spPodajIDDlaTabeli 'DSL_DokumentySprzedazyLinijki', @ID output
                          insert into DSL_DokumentySprzedazyLinijki (DSL_ID, DSL_DSNID, DSL_SSPID, DSL_ARTID, DSL_OPRID, DSL_NrPozycji, DSL_DLTID, DSL_DLSID,
                              DSL_CenaSprzedazyNetto, DSL_CenaSprzedazyBrutto, DSL_CenaNominalnaBrutto, DSL_CenaBonowaniaNetto, DSL_Ilosc, DSL_JEMIDSprzedazy,
                              DSL_VATProcent, DSL_VATSymbol, DSL_DataZamowienia, DSL_CzyBrutto, DSL_CzyZawieszenie, DSL_CzyRozchodowano, DSL_CzyRozchodowywac,
                              DSL_CzyKwotaFP1PobranaZKarty, DSL_CzyKwotaFP2PobranaZKarty, DSL_CzyWydanieGratisu)
                          select @ID, @p0, @p1, ART_ID, @p5, @p6, 1, 1, 0, 0, 0, 0, @p3, ART_JEMIDSprzedazy, 0, '', @p4, 1, 0, 0, 0, 0, 0, 0
                          from ART_Artykuly where ART_ID = @p2",
                        Convert.ToInt64(DSNID), p_iSSPID, ARTID, Ilosc, Dostawa, p_iOPRID, NrPozycji);
                }
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                // A database null from the header query fails Convert.ToInt64 and also gives
                // false.
                return false;
            }
        }
        #endregion

        #region Pomocnicze
        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza; błąd bazy rzuca SQLDostepException.
        /// </summary>
        private static object OdczytajWartoscZBledem(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, params object[] p_aParametry)
        {
            // Nothing is caught here, so a database error reaches the caller's own catch. The SQL
            // refers to the arguments in order as @p0, @p1 and so on.
            return SqlExec.PobierzWartosc(p_sqlPolaczenie, SqlExec.Komenda(p_strKomenda, p_aParametry));
        }

        /// <summary>
        /// Null becomes empty, and longer text is cut to its first p_iDlugosc characters; for
        /// example, "abcdef" with 3 gives "abc".
        /// </summary>
        private static string StringNieDluzszy(string p_strTekst, int p_iDlugosc)
        {
            p_strTekst = p_strTekst ?? string.Empty;
            return p_strTekst.Length > p_iDlugosc ? p_strTekst.Substring(0, p_iDlugosc) : p_strTekst;
        }

        /// <summary>
        /// Zero becomes null, and any other value is boxed as long. int and short IDs widen to long
        /// when passed, so callers use 0 to mean no reference.
        /// </summary>
        private static object ZeroJakoNull(long p_lWartosc)
        {
            return p_lWartosc == 0 ? null : (object)p_lWartosc;
        }

        /// <summary>
        /// Operator zapisów: zalogowany operator (Parametry.IDOperatora); null, gdy nikt nie jest zalogowany
        /// </summary>
        private static object OperatorZadania()
        {
            // An ID of zero or below means nobody is logged in and gives null. In that case shift
            // opening falls back to the lowest operator ID, and shift closing stores no operator.
            return Parametry.IDOperatora > 0 ? (object)Parametry.IDOperatora : null;
        }
        #endregion
    }
}
