using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// The database commands of the parts, one static member each, on the connection they are given.
    /// Split by the parts that call them into partial files (SqlKomendy.*.cs).
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Wykonanie komend z parametrami @p0, @p1…
        /// <summary>
        /// Wynik odczytu; null, gdy odczyt się nie udał (wołający sprawdzają null).
        /// </summary>
        private static DataSet OdczytajDS(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, params object[] p_aParametry)
        {
            try
            {
                return SqlExec.PobierzDataSet(p_sqlPolaczenie, SqlExec.Komenda(p_strKomenda, p_aParametry));
            }
            catch (SQLDostepException)
            {
                return null;
            }
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza; DBNull.Value, gdy brak wiersza albo odczyt się nie udał.
        /// </summary>
        private static object OdczytajWartosc(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, params object[] p_aParametry)
        {
            try
            {
                return SqlExec.PobierzWartosc(p_sqlPolaczenie, SqlExec.Komenda(p_strKomenda, p_aParametry));
            }
            catch (SQLDostepException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Komenda zmieniająca dane; liczba zmienionych wierszy, błąd rzuca SQLDostepException.
        /// </summary>
        private static int WykonajKomende(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, params object[] p_aParametry)
        {
            return SqlExec.Wykonaj(p_sqlPolaczenie, SqlExec.Komenda(p_strKomenda, p_aParametry));
        }
        #endregion
    }
}
