using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy koderów zamków hotelowych (Zamki, 039): kolejka poleceń do koderów POZ_PoleceniaZamkow
    /// i kod karty zapisany przy zamku pokoju (ZAS_Zasoby). Błąd bazy rzuca SQLDostepException.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region POZ - polecenia do koderów zamków
        /// <summary>
        /// Dodaje polecenie do kolejki (klucz z spPodajIDDlaTabeli); zwraca klucz nowego polecenia
        /// </summary>
        public static long POZ_Dodaj(SqlPolaczenie p_sqlPolaczenie, byte p_byTyp, string p_strDane)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"declare @ID bigint
                  exec dbo.spPodajIDDlaTabeli 'POZ_PoleceniaZamkow', @ID output
                  insert into POZ_PoleceniaZamkow (POZ_ID, POZ_Typ, POZ_Dane) values (@ID, @Typ, @Dane)
                  select @ID");
            sqlKomenda.Parameters.Add("@Typ", SqlDbType.TinyInt).Value = p_byTyp;
            sqlKomenda.Parameters.Add("@Dane", SqlDbType.NVarChar, 1000).Value = (object)p_strDane ?? DBNull.Value;
            return WalkaZNullami.Long2Long(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
        }

        /// <summary>
        /// Polecenia jeszcze niewykonane (bez daty wykonania), w kolejności dodania
        /// </summary>
        public static DataSet POZ_PobierzDane(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select POZ_ID, POZ_Typ, POZ_Dane
                  from POZ_PoleceniaZamkow
                  where POZ_Wykonane is null
                  order by POZ_ID");
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Zapisuje odpowiedź kodera przy poleceniu i oznacza je jako wykonane; false, gdy polecenia nie ma
        /// </summary>
        public static bool POZ_Zapisz(SqlPolaczenie p_sqlPolaczenie, long p_lID, string p_strOdpowiedz)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"update POZ_PoleceniaZamkow
                  set POZ_Wykonane = getdate(), POZ_Odpowiedz = @Odpowiedz
                  where POZ_ID = @ID");
            sqlKomenda.Parameters.Add("@ID", SqlDbType.BigInt).Value = p_lID;
            sqlKomenda.Parameters.Add("@Odpowiedz", SqlDbType.NVarChar, 1000).Value = (object)p_strOdpowiedz ?? DBNull.Value;
            return SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda) > 0;
        }
        #endregion

        #region Kod karty zamka
        /// <summary>
        /// Kod karty zapisany przy zamku o podanym numerze (ZAS_NrZamka, np. "1;2;15"): tabela "T"
        /// z kolumną ZAS_KodKarty, bez wierszy, gdy zamka nie ma
        /// </summary>
        public static DataSet PobierzKodKarty(SqlPolaczenie p_sqlPolaczenie, string p_strNrZamka)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select top 1 ZAS_KodKarty
                  from ZAS_Zasoby
                  where ZAS_NrZamka = @NrZamka
                  order by ZAS_ID");
            sqlKomenda.Parameters.Add("@NrZamka", SqlDbType.NVarChar, 50).Value = (object)p_strNrZamka ?? DBNull.Value;
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Zapisuje kod karty przy zamku o podanym numerze; false, gdy zamka nie ma
        /// </summary>
        public static bool ZapiszKodKarty(SqlPolaczenie p_sqlPolaczenie, string p_strKodKarty, string p_strNrZamka)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"update ZAS_Zasoby
                  set ZAS_KodKarty = @KodKarty
                  where ZAS_NrZamka = @NrZamka");
            sqlKomenda.Parameters.Add("@KodKarty", SqlDbType.NVarChar, 50).Value = (object)p_strKodKarty ?? DBNull.Value;
            sqlKomenda.Parameters.Add("@NrZamka", SqlDbType.NVarChar, 50).Value = (object)p_strNrZamka ?? DBNull.Value;
            return SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda) > 0;
        }
        #endregion
    }
}
