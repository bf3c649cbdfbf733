using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy central telefonicznych (Centralki, 003): rozmowy odczytane z centrali i zmiany
    /// statusów pokoi wybrane z telefonu w pokoju. Wartości idą jako parametry; błąd bazy daje
    /// wynik zastępczy opisany przy każdej komendzie (odczyt centrali go loguje i idzie dalej).
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Rozmowy telefoniczne
        /// <summary>
        /// Zapisuje rozmowę w ROT_RozmowyTelefoniczne. ID mniejsze od 1 nadaje trigger tabeli
        /// (spPodajIDDlaTabeli), który też szuka pokoju po numerze dzwoniącym, wycenia rozmowę
        /// taryfą pokoju i dopisuje ją do rachunku meldunku; 0 w RZNID i OPRID to brak powiązania.
        /// False przy błędzie bazy.
        /// </summary>
        public static bool ZapiszRozmoweTelefoniczna(SqlPolaczenie p_sqlPolaczenie, long p_lROT_ID, string p_strROT_NumerWybierany, string p_strROT_NumerDzwoniacy,
            DateTime p_dtROT_RozpoczecieRozmowy, DateTime p_dtROT_KoniecRozmowy, int p_iROT_IloscImpulsow, decimal p_decROT_Koszt,
            long p_lROT_RZNID, int p_iROT_OPRID, bool p_bROT_CzySluzbowa)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"insert into ROT_RozmowyTelefoniczne (ROT_ID, ROT_NumerWybierany, ROT_NumerDzwoniacy, ROT_RozpoczecieRozmowy, ROT_KoniecRozmowy,
                      ROT_IloscImpulsow, ROT_Koszt, ROT_RZNID, ROT_OPRID, ROT_CzySluzbowa, ROT_CzyWyslane, ROT_CzyZawieszona)
                  values (@ID, @Wybierany, @Dzwoniacy, @Rozpoczecie, @Koniec, @Impulsy, @Koszt, @RZNID, @OPRID, @CzySluzbowa, 0, 0)");
            sqlKomenda.Parameters.Add("@ID", SqlDbType.BigInt).Value = p_lROT_ID;
            sqlKomenda.Parameters.Add("@Wybierany", SqlDbType.VarChar, 50).Value = TekstKolumny(p_strROT_NumerWybierany, 50);
            sqlKomenda.Parameters.Add("@Dzwoniacy", SqlDbType.VarChar, 50).Value = TekstKolumny(p_strROT_NumerDzwoniacy, 50);
            sqlKomenda.Parameters.Add("@Rozpoczecie", SqlDbType.DateTime).Value = p_dtROT_RozpoczecieRozmowy;
            sqlKomenda.Parameters.Add("@Koniec", SqlDbType.DateTime).Value = p_dtROT_KoniecRozmowy;
            sqlKomenda.Parameters.Add("@Impulsy", SqlDbType.Int).Value = p_iROT_IloscImpulsow;
            sqlKomenda.Parameters.Add("@Koszt", SqlDbType.Decimal).Value = p_decROT_Koszt;
            sqlKomenda.Parameters["@Koszt"].Precision = 9;
            sqlKomenda.Parameters["@Koszt"].Scale = 2;
            sqlKomenda.Parameters.Add("@RZNID", SqlDbType.BigInt).Value = p_lROT_RZNID > 0 ? (object)p_lROT_RZNID : DBNull.Value;
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iROT_OPRID > 0 ? (object)p_iROT_OPRID : DBNull.Value;
            sqlKomenda.Parameters.Add("@CzySluzbowa", SqlDbType.Bit).Value = p_bROT_CzySluzbowa;
            try
            {
                SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Początek najpóźniejszej zapisanej rozmowy; bez rozmów (albo przy błędzie bazy) dzisiejszy dzień
        /// </summary>
        public static DateTime DataOstaniejRozmowy(SqlPolaczenie p_sqlPolaczenie)
        {
            try
            {
                object Wynik = SqlExec.PobierzWartosc(p_sqlPolaczenie, new SqlCommand("select max(ROT_RozpoczecieRozmowy) from ROT_RozmowyTelefoniczne with (nolock)"));
                return Wynik is DateTime ? (DateTime)Wynik : DateTime.Today;
            }
            catch (Exception)
            {
                return DateTime.Today;
            }
        }
        #endregion

        #region Statusy pokoi
        /// <summary>
        /// Zmiana statusu pokoju wybrana z jego telefonu: procedura spZAS_ZapiszZmianeStatusuZCentrali
        /// (status, PIN operatora, numer telefonu, czas). False gdy procedura nie znalazła pokoju
        /// lub statusu albo przy błędzie bazy.
        /// </summary>
        public static bool spZAS_ZapiszZmianeStatusuZCentrali(SqlPolaczenie p_sqlPolaczenie, int p_iZST_ID, int p_iOPR_PIN, string p_strTelefon, DateTime p_dtCzasZmiany)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "declare @Wynik int; exec @Wynik = dbo.spZAS_ZapiszZmianeStatusuZCentrali @ZSTID, @PIN, @Telefon, @Czas; select @Wynik");
            sqlKomenda.Parameters.Add("@ZSTID", SqlDbType.Int).Value = p_iZST_ID;
            sqlKomenda.Parameters.Add("@PIN", SqlDbType.Int).Value = p_iOPR_PIN;
            sqlKomenda.Parameters.Add("@Telefon", SqlDbType.NVarChar, 50).Value = TekstKolumny(p_strTelefon, 50);
            sqlKomenda.Parameters.Add("@Czas", SqlDbType.DateTime).Value = p_dtCzasZmiany;
            try
            {
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda)) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Tekst przycięty do długości kolumny; null jako pusty
        /// </summary>
        private static string TekstKolumny(string p_strTekst, int p_iDlugosc)
        {
            p_strTekst = (p_strTekst ?? string.Empty).Trim();
            return p_strTekst.Length > p_iDlugosc ? p_strTekst.Substring(0, p_iDlugosc) : p_strTekst;
        }
    }
}
