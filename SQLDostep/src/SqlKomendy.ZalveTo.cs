using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy przekazywania rachunków do systemów zewnętrznych (ZalveTo, 035): kontrahent rachunku,
    /// jego dane i zapis na karcie, numery rachunków. Błąd bazy rzuca SQLDostepException.
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Kontrahent przypisany do rachunku (funkcja fnKON_KontrahentPrzypisanyDoRachunku); 0, gdy go nie ma
        /// </summary>
        public static int fnKON_KontrahentPrzypisanyDoRachunku(SqlPolaczenie p_sqlPolaczenie, long p_lDSRID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select dbo.fnKON_KontrahentPrzypisanyDoRachunku(@DSRID)");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
        }

        /// <summary>
        /// Dane kontrahenta (jeden wiersz KON_Kontrahenci, bez wierszy, gdy go nie ma)
        /// </summary>
        public static DataSet PobierzKontrahenta(SqlPolaczenie p_sqlPolaczenie, int p_iKONID)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select KON_ID, KON_Nazwa1, KON_Adres1, KON_Adres2, KON_Telefon, KON_Email, KON_ZapisNaKarcie, KON_DataUrodzenia, KON_Plec
                  from KON_Kontrahenci
                  where KON_ID = @KONID");
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            return SqlExec.PobierzDataSet(p_sqlPolaczenie, sqlKomenda);
        }

        /// <summary>
        /// Numery rachunków z listy kluczy ("12,15") rozdzielone przecinkami (funkcja fnDSR_NumeryRachunkow):
        /// numery dzienne albo numery rachunków; pusty, gdy rachunków nie ma
        /// </summary>
        public static string fnDSR_NumeryRachunkow(SqlPolaczenie p_sqlPolaczenie, string p_strListaDSRID, bool p_bCzyNumerDzienny)
        {
            SqlCommand sqlKomenda = new SqlCommand("select dbo.fnDSR_NumeryRachunkow(@Lista, @CzyNumerDzienny)");
            sqlKomenda.Parameters.Add("@Lista", SqlDbType.NVarChar, 4000).Value = p_strListaDSRID ?? string.Empty;
            sqlKomenda.Parameters.Add("@CzyNumerDzienny", SqlDbType.Bit).Value = p_bCzyNumerDzienny;
            return WalkaZNullami.String2String(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda)).Trim();
        }

        /// <summary>
        /// Zapisuje zapis na karcie kontrahenta (procedura spKON_ZmienZapisNaKarcie); false, gdy kontrahenta nie ma
        /// </summary>
        public static bool spKON_ZmienZapisNaKarcie(SqlPolaczenie p_sqlPolaczenie, int p_iKONID, string p_strZapisNaKarcie)
        {
            return SqlExec.WykonajProcedure(p_sqlPolaczenie, "dbo.spKON_ZmienZapisNaKarcie", p_iKONID, p_strZapisNaKarcie ?? string.Empty) == 0;
        }
    }
}
