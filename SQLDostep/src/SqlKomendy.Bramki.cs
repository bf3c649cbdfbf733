using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy bramek biletowych (Bramki, 002): bramki i strefy z BRA_Bramki/BRS_BramkiStrefy, decyzja
    /// o otwarciu dla odczytanego kodu (procedura spBIL_Sprawdz), strefa biletu po przejściu i jej
    /// cofnięcie, karty operatorów bramek, bilety w strefach. Wartości idą jako parametry.
    /// Bilet (BIL_Bilety) jest w strefie BIL_BRSID; nowy bilet nie jest w żadnej strefie i wchodzi
    /// przez strefę początkową (BRS_CzyWpuszcza); przejście do strefy początkowej to wyjście, po
    /// którym bilet jest zużyty (BIL_DataWyjscia).
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Bramki i strefy
        /// <summary>
        /// Bramki (tabela "T"), najwyżej 15, tyle ile pokazuje okno bramek, w kolejności numerów;
        /// zablokowane tylko na żądanie. Null przy błędzie bazy.
        /// </summary>
        public static DataSet ListaBramek(SqlPolaczenie p_sqlPolaczenie, bool p_bCzyZablokowane)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select top 15 BRA_ID, BRA_Nr, BRA_Nazwa, BRA_BRTID, BRA_STAID, BRA_BRSIDSkad, BRA_BRSIDDokad,
                      BRA_IPWejscie, BRA_PortWejscie, BRA_IPWyjscie, BRA_PortWyjscie,
                      BRA_KomunikatBiletuWaznego, BRA_KomunikatBiletuNiewaznego, BRA_Opis, BRA_CzyZablokowana
                  from BRA_Bramki with (nolock)
                  where BRA_CzyZablokowana = 0 or @CzyZablokowane = 1
                  order by BRA_Nr, BRA_ID");
            sqlKomenda.Parameters.Add("@CzyZablokowane", SqlDbType.Bit).Value = p_bCzyZablokowane;
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, sqlKomenda, false, true);
        }

        /// <summary>
        /// Strefy bramek (tabela "T") w kolejności nazw. Null przy błędzie bazy.
        /// </summary>
        public static DataSet ListaStref(SqlPolaczenie p_sqlPolaczenie)
        {
            return SqlExec.PobierzDataSet(p_sqlPolaczenie,
                new SqlCommand("select BRS_ID, BRS_Nazwa, BRS_CzyWpuszcza from BRS_BramkiStrefy with (nolock) order by BRS_Nazwa"), false, true);
        }

        /// <summary>
        /// Ile biletów jest teraz w każdej strefie (NazwaStrefy, IloscBiletow); bilety po wyjściu się
        /// nie liczą. Null przy błędzie bazy.
        /// </summary>
        public static DataSet PobierzRaportIloscLudziWStrefach(SqlPolaczenie p_sqlPolaczenie)
        {
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, new SqlCommand(
                @"select BRS_Nazwa as NazwaStrefy, count(BIL_ID) as IloscBiletow
                  from BRS_BramkiStrefy with (nolock)
                      left join BIL_Bilety with (nolock) on BIL_BRSID = BRS_ID and BIL_DataWyjscia is null
                  group by BRS_ID, BRS_Nazwa
                  order by BRS_Nazwa"), false, false);
        }
        #endregion

        #region Karty operatorów
        /// <summary>
        /// Operator bramek o karcie z tym kodem (VOPB_OperatorzyBramki, tabela "T"); OPR_CzySerwis 1 to
        /// prawo trybu serwisowego. Pusta tabela, gdy kod nie jest kartą operatora.
        /// </summary>
        public static DataSet PobierzUprawnieniaOperatorowDoBramki(SqlPolaczenie p_sqlPolaczenie, string p_strKod)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select OPR_ID, OPR_Imie, OPR_Nazwisko, OPR_Skrot, OPR_Karta, cast(OPR_CzySerwis as int) as OPR_CzySerwis
                  from VOPB_OperatorzyBramki with (nolock)
                  where OPR_Karta = @Karta and len(OPR_Karta) > 0
                  order by OPR_CzySerwis desc, OPR_ID");
            sqlKomenda.Parameters.Add("@Karta", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKod, 50);
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, sqlKomenda);
        }
        #endregion

        #region Bilety
        /// <summary>
        /// Procedura spBIL_Sprawdz: 0 bilet może przejść (przez bramkę p_iBRA_ID ze strefy p_iBRS_ID;
        /// 0 to dowolna bramka, strefa 0 przy bramce to jej strefa wejściowa), 1 bilet ważny, ale w innej
        /// strefie (bez bramki: już wszedł), 2 nieznany kod, 3 poza terminem ważności, 4 zużyty (po
        /// wyjściu), 5 bramka zablokowana albo nie dla tego biletu. Operator jest tylko podany.
        /// </summary>
        public static int spBIL_Sprawdz(SqlPolaczenie p_sqlPolaczenie, int p_iOPR_ID, int p_iBRA_ID, int p_iBRS_ID, string p_strKod)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "declare @Wynik int; exec @Wynik = dbo.spBIL_Sprawdz @OPRID, @BRAID, @BRSID, @Kod; select @Wynik");
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPR_ID;
            sqlKomenda.Parameters.Add("@BRAID", SqlDbType.Int).Value = p_iBRA_ID;
            sqlKomenda.Parameters.Add("@BRSID", SqlDbType.Int).Value = p_iBRS_ID;
            sqlKomenda.Parameters.Add("@Kod", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKod, 50);
            return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
        }

        /// <summary>
        /// Czy bilet o tym kodzie może przejść przez bramkę ze strefy p_iStrefaSkad (0: strefa
        /// wejściowa bramki): spBIL_Sprawdz daje 0. False także przy błędzie bazy.
        /// </summary>
        public static bool CzyMoznaOtworzycBramke(SqlPolaczenie p_sqlPolaczenie, int p_iBRA_ID, int p_iStrefaSkad, string p_strKod)
        {
            try
            {
                return spBIL_Sprawdz(p_sqlPolaczenie, 0, p_iBRA_ID, p_iStrefaSkad, p_strKod) == 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Bilet przeszedł przez bramkę do strefy p_iStrefaDokad (0: strefa docelowa bramki). Poprzednią
        /// strefę i okno ważności z BIL_IloscMinut ustawia trigger tabeli; pierwsze przejście zapisuje
        /// BIL_DataWejscia, przejście do strefy początkowej BIL_DataWyjscia. False, gdy nie ma biletu o tym
        /// kodzie; błąd bazy rzuca SQLDostepException.
        /// </summary>
        public static bool AktualizujBiletPoPrzejsciuBramki(SqlPolaczenie p_sqlPolaczenie, int p_iBRA_ID, string p_strKod, int p_iStrefaSkad, int p_iStrefaDokad)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"declare @Dokad int, @BILID int, @CzyWyjscie bit
                  set @Dokad = @StrefaDokad
                  if isnull(@Dokad, 0) = 0
                      select @Dokad = BRA_BRSIDDokad from BRA_Bramki with (nolock) where BRA_ID = @BRAID
                  set @CzyWyjscie = 0
                  if exists (select 1 from BRS_BramkiStrefy with (nolock) where BRS_ID = @Dokad and BRS_CzyWpuszcza = 1)
                      set @CzyWyjscie = 1
                  select top 1 @BILID = BIL_ID from BIL_Bilety with (nolock) where BIL_Kod = @Kod order by BIL_ID desc
                  update BIL_Bilety set
                      BIL_BRSID = @Dokad,
                      BIL_DataWejscia = case when BIL_DataWejscia is null or BIL_DataWejscia <= '19000101' then getdate() else BIL_DataWejscia end,
                      BIL_DataWyjscia = case when @CzyWyjscie = 1 then getdate() else BIL_DataWyjscia end
                  where BIL_ID = @BILID
                  select count(*) from BIL_Bilety with (nolock) where BIL_ID = @BILID and isnull(BIL_BRSID, 0) = isnull(@Dokad, 0)");
            sqlKomenda.Parameters.Add("@BRAID", SqlDbType.Int).Value = p_iBRA_ID;
            sqlKomenda.Parameters.Add("@StrefaDokad", SqlDbType.Int).Value = p_iStrefaDokad;
            sqlKomenda.Parameters.Add("@Kod", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKod, 50);
            return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda)) > 0;
        }

        /// <summary>
        /// Przejście nie doszło do skutku: bilet wraca do poprzedniej strefy, a wyjście, jeśli je
        /// zapisano, znika. False, gdy nie ma biletu o tym kodzie albo przy błędzie bazy.
        /// </summary>
        public static bool PrzywrocPoprzedniaStrefe(SqlPolaczenie p_sqlPolaczenie, string p_strKod)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"declare @BILID int
                  select top 1 @BILID = BIL_ID from BIL_Bilety with (nolock) where BIL_Kod = @Kod order by BIL_ID desc
                  update BIL_Bilety set BIL_BRSID = BIL_BRSIDPoprzednia, BIL_DataWyjscia = null where BIL_ID = @BILID
                  select count(*) from BIL_Bilety with (nolock) where BIL_ID = @BILID");
            sqlKomenda.Parameters.Add("@Kod", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKod, 50);
            try
            {
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda)) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Usuwa bilety nieważne: zużyte (po wyjściu) i po terminie ważności; bilety z zapisanymi
        /// otwarciami bramek (BOT_BramkiOtwarcia) zostają.
        /// </summary>
        public static void UsunBiletyDlaBramek(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlExec.Wykonaj(p_sqlPolaczenie, new SqlCommand(
                @"delete from BIL_Bilety
                  where (BIL_DataWyjscia is not null or BIL_WaznyDo < getdate())
                      and not exists (select 1 from BOT_BramkiOtwarcia with (nolock) where BOT_BILID = BIL_ID)"), true);
        }
        #endregion
    }
}
