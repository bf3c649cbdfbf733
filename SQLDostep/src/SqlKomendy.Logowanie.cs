using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Logowanie operatorów i ich uprawnienia (DanePobrane, 004): operatorzy z OPR_Operatorzy, uprawnienia grupy
    /// operatora (OXO_OpgXOpu: uprawnienie OPU_Nr w mocy OXO_OMUID), przypisania do lokali (LXO), stanowisk sprzedaży
    /// (OXS), magazynów (OXM) i grup kontrahentów (KGO), odciski palców (PAO), tłumaczenia napisów.
    /// </summary>
    public static partial class SqlKomendy
    {
        private const string KolumnyOperatora =
            "OPR_ID, OPR_Imie, OPR_Nazwisko, OPR_JEZID, rtrim(JEZ_Skrot) as JEZ_Skrot, OPR_Email, OPR_Telefon, OPR_OPGID";

        #region Logowanie
        /// <summary>
        /// Operator o podanej karcie, PIN-ie albo loginie i haśle (w tej kolejności, która dana jest podana);
        /// tylko nieusunięty i niezablokowany. Bez wiersza, gdy dane się nie zgadzają; null przy błędzie.
        /// </summary>
        public static DataSet Zaloguj(SqlPolaczenie p_sqlPolaczenie, string p_strLogin, string p_strHaslo, string p_strKarta, int p_iPIN)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select top 1 " + KolumnyOperatora + @"
                  from OPR_Operatorzy with (nolock) left join JEZ_Jezyki with (nolock) on JEZ_ID = OPR_JEZID
                  where isnull(OPR_CzyUsuniety, 0) = 0 and isnull(OPR_CzyZablokowany, 0) = 0
                    and ((@p2 <> '' and OPR_Karta = @p2)
                      or (@p2 = '' and @p3 > 0 and OPR_PIN = @p3)
                      or (@p2 = '' and @p3 = 0 and @p0 <> '' and rtrim(OPR_Login) = rtrim(@p0) and isnull(OPR_Haslo, '') = @p1))",
                p_strLogin ?? string.Empty, p_strHaslo ?? string.Empty, (p_strKarta ?? string.Empty).Trim(), p_iPIN);
        }

        /// <summary>
        /// Operator o identyfikatorze (nieusunięty i niezablokowany).
        /// </summary>
        public static DataSet Zaloguj(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select " + KolumnyOperatora + @"
                  from OPR_Operatorzy with (nolock) left join JEZ_Jezyki with (nolock) on JEZ_ID = OPR_JEZID
                  where OPR_ID = @p0 and isnull(OPR_CzyUsuniety, 0) = 0 and isnull(OPR_CzyZablokowany, 0) = 0", p_iOPRID);
        }

        /// <summary>
        /// Dane operatora o loginie do logowania zdalnego: OPR_ID, OPR_EMAIL.
        /// </summary>
        public static DataSet PObierzDaneOperatoraDoLogowaniaZdalnego(SqlPolaczenie p_sqlPolaczenie, string p_strLogin)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select OPR_ID, OPR_Email as OPR_EMAIL from OPR_Operatorzy with (nolock) where rtrim(OPR_Login) = rtrim(@p0) and isnull(OPR_CzyUsuniety, 0) = 0",
                p_strLogin ?? string.Empty);
        }

        /// <summary>
        /// Przekazanie rachunku operatorowi, który potwierdza je swoimi danymi (procedura
        /// spDSR_PrzekazOperatorowiZPotwierdzeniem); wynik procedury. Błąd rzuca SQLDostepException.
        /// </summary>
        public static int DSR_PrzekazOperatorowiZPotwierdzeniem(SqlPolaczenie p_sqlPolaczenie, long p_lDSRID, string p_strLogin, string p_strHaslo, string p_strKarta, int p_iPIN)
        {
            return SqlExec.WykonajProcedure(p_sqlPolaczenie, "spDSR_PrzekazOperatorowiZPotwierdzeniem",
                p_lDSRID, p_strLogin ?? string.Empty, p_strHaslo ?? string.Empty, p_strKarta ?? string.Empty, p_iPIN, Parametry.STAID);
        }
        #endregion

        #region Uprawnienia
        /// <summary>
        /// Uprawnienia operatora z jego grupy: Nr (EnumUprawnienia), Moc (EnumMocUprawnien).
        /// </summary>
        public static DataSet ListaUprawnien(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select OPU_Nr as Nr, OXO_OMUID as Moc
                  from OPR_Operatorzy with (nolock)
                  join OXO_OpgXOpu with (nolock) on OXO_OPGID = OPR_OPGID
                  join OPU_OperatorzyUprawnienia with (nolock) on OPU_ID = OXO_OPUID
                  where OPR_ID = @p0
                  order by OPU_Nr", p_iOPRID);
        }

        /// <summary>
        /// Moc uprawnienia operatora (OXO_OMUID); 0, gdy grupa go nie ma.
        /// </summary>
        public static int PoziomUprawnieniaDlaOperatora(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, int p_iUprawnienie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select max(OXO_OMUID)
                  from OPR_Operatorzy with (nolock)
                  join OXO_OpgXOpu with (nolock) on OXO_OPGID = OPR_OPGID
                  join OPU_OperatorzyUprawnienia with (nolock) on OPU_ID = OXO_OPUID
                  where OPR_ID = @p0 and OPU_Nr = @p1", p_iOPRID, p_iUprawnienie));
        }
        #endregion

        #region Przypisania operatora
        /// <summary>
        /// Czy operator jest przypisany do lokalu (LXO_LokXOpr); operator bez przypisań - do każdego.
        /// </summary>
        public static bool CzyOperatorPrzypisanyDoLokalu(SqlPolaczenie p_sqlPolaczenie, int p_iLOKID, int p_iOPRID)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select case when not exists (select 1 from LXO_LokXOpr with (nolock) where LXO_OPRID = @p1)
                                or exists (select 1 from LXO_LokXOpr with (nolock) where LXO_OPRID = @p1 and LXO_LOKID = @p0) then 1 else 0 end",
                p_iLOKID, p_iOPRID)) == 1;
        }

        /// <summary>
        /// Czy operator jest przypisany do stanowiska sprzedaży (OXS_OprXSsp) i lokalu.
        /// </summary>
        public static bool CzyOperatorPrzypisanyDoStanowiska(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID, int p_iOPRID, int p_iLOKID)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from OXS_OprXSsp with (nolock) where OXS_SSPID = @p0 and OXS_OPRID = @p1", p_iSSPID, p_iOPRID)) > 0
                && CzyOperatorPrzypisanyDoLokalu(p_sqlPolaczenie, p_iLOKID, p_iOPRID);
        }

        /// <summary>
        /// Magazyny operatora (OXM_OprXMag; wszystkie, gdy nie ma przypisań): MAG_ID, MAG_Nazwa.
        /// </summary>
        public static DataSet ListaMagazynowDlaOperatora(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return WyborMagazynow(p_sqlPolaczenie, p_iOPRID, false);
        }

        /// <summary>
        /// Stanowiska sprzedaży operatora (OXS_OprXSsp): SSP_ID, SSP_Nazwa, OXS_Numer.
        /// </summary>
        public static DataSet ListaStanowiskSprzedazyDlaOperatora(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select SSP_ID, SSP_Nazwa, OXS_Numer from OXS_OprXSsp with (nolock) join SSP_StanowiskaSprzedazy with (nolock) on SSP_ID = OXS_SSPID
                  where OXS_OPRID = @p0 order by OXS_Numer, SSP_ID", p_iOPRID);
        }

        /// <summary>
        /// Grupy kontrahentów dostępne grupie operatora (KGO); wszystkie, gdy grupa nie ma przypisań: KOG_ID, KOG_Nazwa.
        /// </summary>
        public static DataSet ListaGrupKontrahentowDlaOperatora(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"declare @OPGID int
                  select @OPGID = OPR_OPGID from OPR_Operatorzy with (nolock) where OPR_ID = @p0
                  select KOG_ID, KOG_Nazwa from KOG_KontrahenciGrupy with (nolock)
                  where not exists (select 1 from KGO_KontrahenciGrupyXOperatorzyGrupy with (nolock) where KGO_OPGID = @OPGID)
                     or exists (select 1 from KGO_KontrahenciGrupyXOperatorzyGrupy with (nolock) where KGO_OPGID = @OPGID and KGO_KOGID = KOG_ID)
                  order by KOG_Nazwa", p_iOPRID);
        }

        /// <summary>
        /// Kontrahenci operatora (funkcja fnKON_ListaKontrahentowDlaOperatora: filtr, kontrahent, 0, 0, operator).
        /// </summary>
        public static DataSet ListaKontrahentowDlaOperatora(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return ListaKontrahentowDlaOperatoraZFiltrowaniem(p_sqlPolaczenie, p_iOPRID, string.Empty, 0);
        }

        /// <summary>
        /// Kontrahenci operatora pasujący do filtru; p_iKONID większe od 0 - tylko ten kontrahent.
        /// </summary>
        public static DataSet ListaKontrahentowDlaOperatoraZFiltrowaniem(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, string p_strFiltr, int p_iKONID)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnKON_ListaKontrahentowDlaOperatora(@p0, @p1, 0, 0, @p2)",
                p_strFiltr ?? string.Empty, p_iKONID, p_iOPRID);
        }
        #endregion

        #region Odciski palców
        /// <summary>
        /// Zapisuje odcisk palca operatora albo kontrahenta (nowy, gdy ID 0).
        /// </summary>
        public static void EdycjaOdciskaPalca(SqlPolaczenie p_sqlPolaczenie, int p_iPAOID, int p_iKONID, int p_iOPRID, string p_strDane)
        {
            WykonajKomende(p_sqlPolaczenie,
                @"declare @ID bigint
                  set @ID = @p0
                  if @ID > 0 and exists (select 1 from PAO_PalceOdciski where PAO_ID = @ID)
                      update PAO_PalceOdciski with (rowlock) set PAO_KONID = @p1, PAO_OPRID = @p2, PAO_Dane = @p3 where PAO_ID = @ID
                  else
                  begin
                      exec spPodajIDDlaTabeli 'PAO_PalceOdciski', @ID output
                      insert into PAO_PalceOdciski with (rowlock) (PAO_ID, PAO_KONID, PAO_OPRID, PAO_Dane) values (@ID, @p1, @p2, @p3)
                  end",
                p_iPAOID, p_iKONID > 0 ? (object)p_iKONID : null, p_iOPRID > 0 ? (object)p_iOPRID : null, p_strDane);
        }

        /// <summary>
        /// Odciski palców operatorów przypisanych do stanowiska sprzedaży (OXS; wszystkich, gdy nikt nie jest
        /// przypisany): OPRID, Podpis.
        /// </summary>
        public static DataSet OdciskiPalcaOperatorow(SqlPolaczenie p_sqlPolaczenie, int p_iSSPID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select PAO_OPRID as OPRID, PAO_Dane as Podpis from PAO_PalceOdciski with (nolock)
                  join OPR_Operatorzy with (nolock) on OPR_ID = PAO_OPRID
                  where isnull(OPR_CzyUsuniety, 0) = 0
                    and (not exists (select 1 from OXS_OprXSsp with (nolock) where OXS_SSPID = @p0)
                         or exists (select 1 from OXS_OprXSsp with (nolock) where OXS_SSPID = @p0 and OXS_OPRID = PAO_OPRID))
                  order by PAO_ID", p_iSSPID);
        }
        #endregion

        #region Tłumaczenia napisów
        /// <summary>
        /// Języki tłumaczeń (funkcja fnNAT_ListaJezykow: stanowisko, operator): kolumna JEZ.
        /// </summary>
        public static DataSet fnNAT_ListaJezykow(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnNAT_ListaJezykow(@p0, @p1)", p_iSTAID, p_iOPRID);
        }

        /// <summary>
        /// Data aktualności tłumaczeń języka (funkcja fnJEZ_DataAktualizacji): kolumna JEZ_DataAktualizacji.
        /// </summary>
        public static DataSet fnJEZ_DataAktualizacji(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnJEZ_DataAktualizacji(@p0, @p1, @p2)", p_iSTAID, p_iOPRID, p_strJezyk);
        }

        /// <summary>
        /// Ustawia datę aktualności tłumaczeń języka (procedura spJEZ_UstawDateAktualizacji).
        /// </summary>
        public static void spJEZ_UstawDateAktualizacji(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk, DateTime p_datData)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spJEZ_UstawDateAktualizacji", p_iSTAID, p_iOPRID, p_strJezyk, p_datData);
        }

        /// <summary>
        /// Zapis tłumaczenia napisu (procedura spNAT_Zapisz: stanowisko, operator, język, oryginał, tłumaczenie).
        /// </summary>
        public static void spNAT_Zapisz(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk, string p_strOryginalny, string p_strTlumaczony)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spNAT_Zapisz", p_iSTAID, p_iOPRID, p_strJezyk, p_strOryginalny, p_strTlumaczony);
        }

        /// <summary>
        /// Napisy kandydujące do tłumaczenia w języku (funkcja fnNAK_ListaNapisow): kolumny x (oryginał), y (tłumaczenie).
        /// </summary>
        public static DataSet fnNAK_ListaNapisow(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnNAK_ListaNapisow(@p0, @p1, @p2)", p_iSTAID, p_iOPRID, p_strJezyk);
        }

        /// <summary>
        /// Zapis napisu kandydującego (procedura spNAK_Zapisz: stanowisko, operator, język, oryginał, tłumaczenie).
        /// </summary>
        public static void spNAK_Zapisz(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk, string p_strOryginalny, string p_strTlumaczony)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spNAK_Zapisz", p_iSTAID, p_iOPRID, p_strJezyk, p_strOryginalny, p_strTlumaczony);
        }

        /// <summary>
        /// Tłumaczenia języka (procedura spNAT_ListaNapisow: stanowisko, operator, język, czy tylko przetłumaczone,
        /// czy z kandydatami): kolumny x, y, id, v jak w pliku napisów.
        /// </summary>
        public static DataSet spNAT_ListaNapisow(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, string p_strJezyk, bool p_bTylkoPrzetlumaczone, bool p_bZKandydatami)
        {
            return OdczytajDS(p_sqlPolaczenie, "exec spNAT_ListaNapisow @p0, @p1, @p2, @p3, @p4", p_iSTAID, p_iOPRID, p_strJezyk, p_bTylkoPrzetlumaczone, p_bZKandydatami);
        }
        #endregion
    }
}
