using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy kart ISAK i sald online (RalvoLia, 031): klient karty, jego punkty i salda
    /// przepisane z ISAK, dane rachunku wysyłane do ISAK, zmiany sald z systemu wpłat online i
    /// konta oraz transakcje wysyłane do niego. Każda komenda woła obiekt bazy o swojej nazwie.
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Tryb zmiany salda: z kontrolą salda (obciążenie nie może zejść poniżej zera) albo bez
        /// </summary>
        public enum TrybKonta
        {
            BezKontroli = 0,
            Kontrola = 1,
        }

        #region Klient karty ISAK
        /// <summary>
        /// Zapisuje klienta karty (procedura spKON_EdytujKontrahentaISAK): podany, a bez niego
        /// klient z tą kartą, a bez niego nowy w podanej grupie. Zwraca KON_ID; 0 lub mniej przy błędzie.
        /// </summary>
        public static int spKON_EdytujKontrahentaISAK(SqlPolaczenie p_sqlPolaczenie, int p_iKONID, int p_iKOGID, string p_strSkrot, string p_strNazwa2, string p_strNazwa1,
            string p_strKarta, DateTime p_dtDataWaznosciKarty, string p_strTelefon, string p_strEmail, string p_strOpis, bool p_bCzyZablokowany, int p_iSTAID, int p_iOPRID)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"declare @Wynik int
                  exec @Wynik = dbo.spKON_EdytujKontrahentaISAK @KONID, @KOGID, @Skrot, @Nazwa2, @Nazwa1, @Karta, @DataWaznosci, @Telefon, @Email, @Opis, @CzyZablokowany, @STAID, @OPRID
                  select @Wynik");
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            sqlKomenda.Parameters.Add("@KOGID", SqlDbType.Int).Value = p_iKOGID;
            sqlKomenda.Parameters.Add("@Skrot", SqlDbType.NVarChar, 20).Value = TekstKolumny(p_strSkrot, 20);
            sqlKomenda.Parameters.Add("@Nazwa2", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strNazwa2, 50);
            sqlKomenda.Parameters.Add("@Nazwa1", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strNazwa1, 50);
            sqlKomenda.Parameters.Add("@Karta", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKarta, 50);
            sqlKomenda.Parameters.Add("@DataWaznosci", SqlDbType.DateTime).Value = p_dtDataWaznosciKarty;
            sqlKomenda.Parameters.Add("@Telefon", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strTelefon, 50);
            sqlKomenda.Parameters.Add("@Email", SqlDbType.NVarChar, 1000).Value = TekstKolumny(p_strEmail, 1000);
            sqlKomenda.Parameters.Add("@Opis", SqlDbType.NVarChar, 1000).Value = TekstKolumny(p_strOpis, 1000);
            sqlKomenda.Parameters.Add("@CzyZablokowany", SqlDbType.Bit).Value = p_bCzyZablokowany;
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            try
            {
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Ustawia saldo punktów klienta na stan z ISAK (procedura spKOP_ZapiszSaldoISAK); false przy błędzie
        /// </summary>
        public static bool spKOP_ZapiszSaldoISAK(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, int p_iKONID, decimal p_decPunkty)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "declare @Wynik int; exec @Wynik = dbo.spKOP_ZapiszSaldoISAK @OPRID, @KONID, @Punkty; select @Wynik");
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            sqlKomenda.Parameters.Add("@Punkty", SqlDbType.Decimal).Value = p_decPunkty;
            sqlKomenda.Parameters["@Punkty"].Precision = 19;
            sqlKomenda.Parameters["@Punkty"].Scale = 3;
            return WynikProcedury(p_sqlPolaczenie, sqlKomenda) > 0;
        }

        /// <summary>
        /// Ustawia saldo kwotowe klienta na stan z ISAK (procedura spKOS_ZapiszSaldoISAK): saldo
        /// artykułu albo kategorii o podanym symbolu, bez symboli podanych ID, bez nich saldo
        /// ogólne; różnica trafia do zmian salda. False przy błędzie (też gdy symbolu nie ma w bazie).
        /// </summary>
        public static bool spKOS_ZapiszSaldoISAK(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, int p_iKONID, int p_iKATID, int p_iARTID, string p_strKATSymbol, string p_strARTSymbol, decimal p_decCena, decimal p_decSaldo)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "declare @Wynik int; exec @Wynik = dbo.spKOS_ZapiszSaldoISAK @OPRID, @KONID, @KATID, @ARTID, @KATSymbol, @ARTSymbol, @Cena, @Saldo; select @Wynik");
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            sqlKomenda.Parameters.Add("@KATID", SqlDbType.Int).Value = p_iKATID;
            sqlKomenda.Parameters.Add("@ARTID", SqlDbType.Int).Value = p_iARTID;
            sqlKomenda.Parameters.Add("@KATSymbol", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strKATSymbol, 50);
            sqlKomenda.Parameters.Add("@ARTSymbol", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strARTSymbol, 50);
            sqlKomenda.Parameters.Add("@Cena", SqlDbType.Decimal).Value = p_decCena;
            sqlKomenda.Parameters["@Cena"].Precision = 9;
            sqlKomenda.Parameters["@Cena"].Scale = 2;
            sqlKomenda.Parameters.Add("@Saldo", SqlDbType.Decimal).Value = p_decSaldo;
            sqlKomenda.Parameters["@Saldo"].Precision = 9;
            sqlKomenda.Parameters["@Saldo"].Scale = 2;
            return WynikProcedury(p_sqlPolaczenie, sqlKomenda) > 0;
        }

        /// <summary>
        /// Punkty, o które rachunek zmienia saldo klienta (funkcja fnKOP_IloscPunktowDSR): artykuły
        /// sprzedane za punkty dają wartość ujemną. Stanowisko i operator nie zmieniają wyniku.
        /// 0 przy błędzie.
        /// </summary>
        public static decimal fnKOP_IloscPunktowDSR(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, long p_lDSRID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select dbo.fnKOP_IloscPunktowDSR(@DSRID)");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            try
            {
                return WalkaZNullami.Decimal2Decimal(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region Dane do ISAK
        /// <summary>
        /// Dane klienta dla ISAK bez transakcji (procedura spISAKDaneKarty): tabele UZY (klient),
        /// RAN, RAL i RXS (puste). Błąd rzuca SQLDostepException.
        /// </summary>
        public static DataSet spISAKDaneKarty(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, int p_iKONID)
        {
            SqlCommand sqlKomenda = new SqlCommand("exec dbo.spISAKDaneKarty @STAID, @OPRID, @KONID");
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            return DaneDoISAK(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Rachunek (albo wpłata DKB) dla ISAK z punktami (procedura spISAKDaneTransakcji): tabele
        /// UZY (klient rachunku), RAN (nagłówek z sumą punktów), RAL (linijki z punktami) i RXS.
        /// Punkty linijki: wartość w groszach przez dzielnik razy punkty artykułu (dzielnik 0: ilość
        /// razy punkty artykułu), razy mnożnik; nominalne obcięte do całych w linijce, jednostka
        /// całkowita obcina sumę rachunku. Błąd rzuca SQLDostepException.
        /// </summary>
        public static DataSet spISAKDaneTransakcji(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, long p_lDSRID, bool p_bCzyJednostkaCalkowita, bool p_bCzyPunktyNominalne,
            decimal p_decMnoznikPunktow, decimal p_decDzielnikWartosci, long p_lDKBID)
        {
            SqlCommand sqlKomenda = new SqlCommand("exec dbo.spISAKDaneTransakcji @STAID, @OPRID, @DSRID, @CzyJednostkaCalkowita, @CzyPunktyNominalne, @Mnoznik, @Dzielnik, @DKBID");
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            sqlKomenda.Parameters.Add("@CzyJednostkaCalkowita", SqlDbType.Bit).Value = p_bCzyJednostkaCalkowita;
            sqlKomenda.Parameters.Add("@CzyPunktyNominalne", SqlDbType.Bit).Value = p_bCzyPunktyNominalne;
            sqlKomenda.Parameters.Add("@Mnoznik", SqlDbType.Decimal).Value = p_decMnoznikPunktow;
            sqlKomenda.Parameters["@Mnoznik"].Precision = 19;
            sqlKomenda.Parameters["@Mnoznik"].Scale = 4;
            sqlKomenda.Parameters.Add("@Dzielnik", SqlDbType.Decimal).Value = p_decDzielnikWartosci;
            sqlKomenda.Parameters["@Dzielnik"].Precision = 19;
            sqlKomenda.Parameters["@Dzielnik"].Scale = 4;
            sqlKomenda.Parameters.Add("@DKBID", SqlDbType.BigInt).Value = p_lDKBID;
            return DaneDoISAK(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Zapisuje na rachunku identyfikator transakcji ISAK (procedura spDSR_ZapiszIdentyfikatorTransakcji)
        /// </summary>
        public static void spDSR_ZapiszIdentyfikatorTransakcji(SqlPolaczenie p_sqlPolaczenie, long p_lDSRID, string p_strIdentyfikatorTransakcji)
        {
            SqlCommand sqlKomenda = new SqlCommand("exec dbo.spDSR_ZapiszIdentyfikatorTransakcji @DSRID, @Identyfikator");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            sqlKomenda.Parameters.Add("@Identyfikator", SqlDbType.VarChar, 100).Value = TekstKolumny(p_strIdentyfikatorTransakcji, 100);
            SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
        }

        private static DataSet DaneDoISAK(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            DataSet dsDane = SqlExec.PobierzDataSet(p_sqlPolaczenie, p_sqlKomenda, true, false);
            string[] tab_strTabele = new string[] { "UZY", "RAN", "RAL", "RXS" };
            for (int i = 0; dsDane != null && i < dsDane.Tables.Count && i < tab_strTabele.Length; i++)
                dsDane.Tables[i].TableName = tab_strTabele[i];
            return dsDane;
        }
        #endregion

        #region Salda online
        /// <summary>
        /// Zmienia saldo kwotowe klienta (procedura spKOS_ZmienSaldo): wpłata dodaje kwotę, obciążenie
        /// ją odejmuje; saldo artykułu, kategorii albo (bez nich) ogólne, zmiana zapisana z opisem.
        /// Zwraca KOS_ID salda; -1 brak klienta, -2 obciążenie ponad saldo w trybie z kontrolą,
        /// 0 lub mniej przy innym błędzie.
        /// </summary>
        public static int spKOS_ZmienSaldo(SqlPolaczenie p_sqlPolaczenie, TrybKonta p_trybKonta, int p_iKONID, int p_iKATID, int p_iARTID, int p_iKGRID, int p_iSTAID,
            decimal p_decKwota, string p_strOpis, bool p_bCzyWplata)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "declare @Wynik int; exec @Wynik = dbo.spKOS_ZmienSaldo @Kontrola, @KONID, @KATID, @ARTID, @KGRID, @STAID, @Kwota, @Opis, @CzyWplata; select @Wynik");
            sqlKomenda.Parameters.Add("@Kontrola", SqlDbType.Bit).Value = p_trybKonta == TrybKonta.Kontrola;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            sqlKomenda.Parameters.Add("@KATID", SqlDbType.Int).Value = p_iKATID;
            sqlKomenda.Parameters.Add("@ARTID", SqlDbType.Int).Value = p_iARTID;
            sqlKomenda.Parameters.Add("@KGRID", SqlDbType.Int).Value = p_iKGRID;
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@Kwota", SqlDbType.Decimal).Value = p_decKwota;
            sqlKomenda.Parameters["@Kwota"].Precision = 9;
            sqlKomenda.Parameters["@Kwota"].Scale = 2;
            sqlKomenda.Parameters.Add("@Opis", SqlDbType.NVarChar, 1000).Value = TekstKolumny(p_strOpis, 1000);
            sqlKomenda.Parameters.Add("@CzyWplata", SqlDbType.Bit).Value = p_bCzyWplata;
            return WynikProcedury(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Konta klientów dla systemu wpłat online (funkcja fnKON_KontaSaldaOnline, KONID 0: wszystkie):
        /// UserId, Card, Name, Email, Balance (suma sald), Blocked; null przy błędzie
        /// </summary>
        public static DataSet fnKON_KontaSaldaOnline(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iKONID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select * from dbo.fnKON_KontaSaldaOnline(@STAID, @KONID) order by UserId");
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            return DataSetSaldaOnline(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Zmiany sald klientów z okresu dla systemu wpłat online (funkcja fnKON_TransakcjeSaldaOnline,
        /// KONID 0: wszyscy): ID, UserId, Date, Amount, Description; null przy błędzie
        /// </summary>
        public static DataSet fnKON_TransakcjeSaldaOnline(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iKONID, DateTime p_dtOd, DateTime p_dtDo)
        {
            SqlCommand sqlKomenda = new SqlCommand("select * from dbo.fnKON_TransakcjeSaldaOnline(@STAID, @KONID, @Od, @Do) order by ID");
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            sqlKomenda.Parameters.Add("@Od", SqlDbType.DateTime).Value = p_dtOd;
            sqlKomenda.Parameters.Add("@Do", SqlDbType.DateTime).Value = p_dtDo;
            return DataSetSaldaOnline(p_sqlPolaczenie, sqlKomenda);
        }

        private static DataSet DataSetSaldaOnline(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            try
            {
                return SqlExec.PobierzDataSet(p_sqlPolaczenie, p_sqlKomenda, false, false);
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Wartość RETURN procedury (select @Wynik komendy); -1 przy błędzie
        /// </summary>
        private static int WynikProcedury(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            try
            {
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, p_sqlKomenda));
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }
}
