/*
 * PobierzDataSet and Wykonaj are the two gates. Each takes the single slot of m_semafor, lets
 * Otworz open a closed connection, runs the command with a 90-second timeout and closes the
 * connection only if it opened it. PobierzWartosc and WykonajProcedure build on PobierzDataSet,
 * with parameters from Komenda. With p_bCzyObsluzycWyjatek true, errors show a message box and the
 * caller gets null or -1; with false, SQLDostepException is thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Wykonanie komend SQL na podanym połączeniu: odczyt do DataSet, komenda bez wyniku, procedura z wartością zwrotną.
    /// Komendy idą jedna po drugiej (semafor), bo części dzielą jedno połączenie; "Niezaleznie" idzie obok,
    /// na osobnym połączeniu o tych samych ustawieniach.
    /// </summary>
    public static class SqlExec
    {
        /// <summary>
        /// Opis klienta z licencji: [0] nazwa, [1] nazwa z adresem i NIP, [2] wersja programu.
        /// </summary>
        public static string[] OpisKlienta = new string[] { string.Empty, string.Empty, string.Empty };

        /// <summary>
        /// Czas wykonania komendy w sekundach.
        /// </summary>
        private const int CzasWykonaniaKomendy = 90;

        /// <summary>
        /// One slot shared by all threads: one PobierzDataSet or Wykonaj at a time, and a waiter
        /// gives up after 300000 ms (five minutes). A Semaphore has no owner thread, so a thread
        /// holding the slot that calls either again waits on itself until the timeout.
        /// </summary>
        private static Semaphore m_semafor = new Semaphore(1, 1);

        #region Polacz
        /// <summary>
        /// Zwraca połączenie do użycia: podane, gdy jest, albo nowe z ustawień KonfiguracjaPolaczenia.
        /// Zerwane połączenie jest zamykane, następna komenda otworzy je na nowo.
        /// </summary>
        public static SqlPolaczenie Polacz(SqlPolaczenie p_sqlPolaczenie)
        {
            return Polacz(p_sqlPolaczenie, true);
        }

        public static SqlPolaczenie Polacz(SqlPolaczenie p_sqlPolaczenie, bool p_bCzyObsluzycWyjatek)
        {
            // A null wrapper or one without Connection gets a new SqlPolaczenie. Open and Closed
            // connections come back unchanged; only Broken is handled.
            if (p_sqlPolaczenie == null || p_sqlPolaczenie.Connection == null)
                return new SqlPolaczenie();

            if (p_sqlPolaczenie.Connection.State == ConnectionState.Broken)
            {
                try
                {
                    // Closing a Broken connection returns it to Closed, so Otworz opens it again
                    // on the next command.
                    p_sqlPolaczenie.Close();
                }
                catch (Exception ex)
                {
                    if (p_bCzyObsluzycWyjatek)
                        Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się połączyć z bazą"));
                    // If even the close fails, the caller gets a fresh SqlPolaczenie; the message
                    // appears only when p_bCzyObsluzycWyjatek is true.
                    return new SqlPolaczenie();
                }
            }
            return p_sqlPolaczenie;
        }
        #endregion

        #region Komenda
        /// <summary>
        /// Komenda z parametrami @p0, @p1… w kolejności podanych wartości (null jako NULL).
        /// </summary>
        public static SqlCommand Komenda(string p_strKomenda, params object[] p_aParametry)
        {
            // Example: Komenda("select * from X where A = @p0 and B = @p1", 5, null) gives @p0 = 5
            // and @p1 = NULL. The command has no connection yet; PobierzDataSet or Wykonaj sets
            // it.
            SqlCommand sqlCmd = new SqlCommand(p_strKomenda);
            if (p_aParametry != null)
            {
                for (int i = 0; i < p_aParametry.Length; i++)
                {
                    SqlParameter parametr = sqlCmd.Parameters.AddWithValue("@p" + i.ToString(), p_aParametry[i] ?? DBNull.Value);
                    // DateTime values get SqlDbType.DateTime. A string's size is its length, at
                    // least 1, so "abc" is sent with size 3.
                    if (p_aParametry[i] is DateTime)
                        parametr.SqlDbType = SqlDbType.DateTime;
                    else if (p_aParametry[i] is string)
                        parametr.Size = Math.Max(((string)p_aParametry[i]).Length, 1);
                }
            }
            return sqlCmd;
        }
        #endregion

        #region PobierzDataSet
        /// <summary>
        /// This overload throws on error, while the one taking p_bCzyWieleTabel shows a message box
        /// instead.
        /// </summary>
        public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
        {
            return PobierzDataSet(p_sqlPolaczenie, new SqlCommand(p_strKomenda), false, false);
        }

        public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyWieleTabel)
        {
            return PobierzDataSet(p_sqlPolaczenie, new SqlCommand(p_strKomenda), p_bCzyWieleTabel, true);
        }

        public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyWieleTabel, bool p_bCzyObsluzycWyjatek)
        {
            return PobierzDataSet(p_sqlPolaczenie, new SqlCommand(p_strKomenda), p_bCzyWieleTabel, p_bCzyObsluzycWyjatek);
        }

        /// <summary>
        /// Komenda z parametrami; błąd rzuca SQLDostepException.
        /// </summary>
        public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            return PobierzDataSet(p_sqlPolaczenie, p_sqlKomenda, false, false);
        }

        /// <summary>
        /// Odczyt wyniku komendy. Jedna tabela ("T") albo wszystkie tabele wyniku (p_bCzyWieleTabel).
        /// Błąd: okno z komunikatem i null (p_bCzyObsluzycWyjatek) albo SQLDostepException.
        /// </summary>
        public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, bool p_bCzyWieleTabel, bool p_bCzyObsluzycWyjatek)
        {
            // On a timeout with p_bCzyObsluzycWyjatek the caller gets null without any message
            // box; otherwise SQLDostepException is thrown.
            if (!m_semafor.WaitOne(300000))
            {
                if (p_bCzyObsluzycWyjatek)
                    return null;
                throw new SQLDostepException(Napisy.Napis("Pobranie danych z bazy"), Napisy.Napis("Przekroczony czas oczekiwania"), string.Empty, p_sqlKomenda.CommandText);
            }
            // The try starts only after a successful wait, so the finally never releases a slot it
            // did not take.
            try
            {
                return Pobierz(p_sqlPolaczenie, p_sqlKomenda, p_bCzyWieleTabel, p_bCzyObsluzycWyjatek);
            }
            finally
            {
                m_semafor.Release();
            }
        }

        /// <summary>
        /// Odczyt obok kolejki komend, na osobnym połączeniu o ustawieniach podanego.
        /// </summary>
        public static DataSet PobierzDataSetNiezaleznie(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyObsluzycWyjatek)
        {
            // Polacz may hand back a new SqlPolaczenie when given null; only its settings are
            // used, and the given connection is neither opened nor closed here.
            p_sqlPolaczenie = Polacz(p_sqlPolaczenie, p_bCzyObsluzycWyjatek);
            using (SqlPolaczenie sqlOsobne = new SqlPolaczenie(p_sqlPolaczenie.mSerwer, p_sqlPolaczenie.mHaslo, p_sqlPolaczenie.mUzytkownik, p_sqlPolaczenie.mBazaDanych, true))
            {
                // No semaphore: this read can run while another command holds the slot, and it
                // always reads one table, "T".
                return Pobierz(sqlOsobne, new SqlCommand(p_strKomenda), false, p_bCzyObsluzycWyjatek);
            }
        }

        private static DataSet Pobierz(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, bool p_bCzyWieleTabel, bool p_bCzyObsluzycWyjatek)
        {
            bool bCzyZamknac = false;
            // False only when opening failed and the error was handled; bCzyZamknac becomes true
            // only when this call opened the connection.
            if (!Otworz(p_sqlPolaczenie, p_sqlKomenda, "Pobranie danych z bazy", p_bCzyObsluzycWyjatek, ref bCzyZamknac))
                return null;

            // Set on every run, so a reused SqlCommand runs on the connection passed now.
            p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
            p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
            DataSet dsWynik = new DataSet();
            try
            {
                // Fill puts every result set in its own table, named Table, Table1 and so on; the
                // other path reads only the first result set, into "T".
                if (p_bCzyWieleTabel)
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter(p_sqlKomenda))
                        adapter.Fill(dsWynik);
                }
                else
                {
                    using (SqlDataReader rsDane = p_sqlKomenda.ExecuteReader(CommandBehavior.SingleResult))
                    {
                        dsWynik.Tables.Add("T");
                        dsWynik.Tables["T"].Load(rsDane);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught: with handling the box is shown and null returned,
                // otherwise ObsluzWyjatek throws. Other exceptions pass to the caller, and the
                // finally still closes the connection.
                ObsluzWyjatek(ex, Napisy.Napis("Pobranie danych z bazy"), p_sqlKomenda.CommandText, p_bCzyObsluzycWyjatek);
                return null;
            }
            finally
            {
                // A connection the caller already had open stays open for its next commands.
                if (bCzyZamknac)
                    p_sqlPolaczenie.Close();
            }
            return dsWynik;
        }
        #endregion

        #region Wykonaj
        /// <summary>
        /// Komenda bez wyniku; zwraca liczbę zmienionych wierszy, -1 przy błędzie obsłużonym.
        /// </summary>
        public static int Wykonaj(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyObsluzycWyjatek)
        {
            return Wykonaj(p_sqlPolaczenie, new SqlCommand(p_strKomenda), p_bCzyObsluzycWyjatek);
        }

        public static int Wykonaj(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            return Wykonaj(p_sqlPolaczenie, p_sqlKomenda, false);
        }

        public static int Wykonaj(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, bool p_bCzyObsluzycWyjatek)
        {
            // The same slot as PobierzDataSet, so reads and writes queue together.
            if (!m_semafor.WaitOne(300000))
            {
                if (p_bCzyObsluzycWyjatek)
                    return -1;
                throw new SQLDostepException(Napisy.Napis("Zapis danych do bazy"), Napisy.Napis("Przekroczony czas oczekiwania"), string.Empty, p_sqlKomenda.CommandText);
            }
            bool bCzyZamknac = false;
            try
            {
                if (!Otworz(p_sqlPolaczenie, p_sqlKomenda, "Zapis danych do bazy", p_bCzyObsluzycWyjatek, ref bCzyZamknac))
                    return -1;
                p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
                p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
                // This is the count of affected rows. A batch under SET NOCOUNT ON gives -1 here,
                // the same value a handled error returns.
                return p_sqlKomenda.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                ObsluzWyjatek(ex, Napisy.Napis("Zapis danych do bazy"), p_sqlKomenda.CommandText, p_bCzyObsluzycWyjatek);
                return -1;
            }
            finally
            {
                // The connection is closed before the slot is released, so the next waiter never
                // finds it still opened by this call.
                if (bCzyZamknac)
                    p_sqlPolaczenie.Close();
                m_semafor.Release();
            }
        }
        #endregion

        #region Wartosc
        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza wyniku, DBNull.Value gdy wynik jest pusty; błąd rzuca SQLDostepException.
        /// </summary>
        public static object PobierzWartosc(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            // Calls the overload that throws on SQL errors. An empty result and a NULL first cell
            // both come back as DBNull.Value, so callers can't tell them apart.
            DataSet dsDane = PobierzDataSet(p_sqlPolaczenie, p_sqlKomenda);
            if (dsDane != null && dsDane.Tables.Count > 0 && dsDane.Tables[0].Rows.Count > 0 && dsDane.Tables[0].Columns.Count > 0)
                return dsDane.Tables[0].Rows[0][0];
            return DBNull.Value;
        }

        /// <summary>
        /// Procedura składowana wywołana z parametrami w kolejności (@p0, @p1…); zwraca jej wartość RETURN.
        /// </summary>
        public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, string p_strProcedura, params object[] p_aParametry)
        {
            // Example: spStartBazyDanych with no values gives "declare @iWynik int; exec @iWynik =
            // spStartBazyDanych; select @iWynik as Wynik", and two values add " @p0, @p1" after
            // the name. Values go by position, so their order must follow the procedure's
            // declaration.
            string strKomenda = "declare @iWynik int; exec @iWynik = " + p_strProcedura;
            for (int i = 0; p_aParametry != null && i < p_aParametry.Length; i++)
                strKomenda += (i == 0 ? " " : ", ") + "@p" + i.ToString();
            strKomenda += "; select @iWynik as Wynik";
            return WalkaZNullami.Int2Int(PobierzWartosc(p_sqlPolaczenie, Komenda(strKomenda, p_aParametry)));
        }
        #endregion

        #region Obsługa błędów
        /// <summary>
        /// Otwiera połączenie, gdy jest zamknięte (wtedy komenda je zamknie); komentarz tłumaczony dopiero przy błędzie.
        /// </summary>
        private static bool Otworz(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, string p_strKomentarz, bool p_bCzyObsluzycWyjatek, ref bool p_bCzyZamknac)
        {
            // Already open: the result is true, and p_bCzyZamknac stays false, so the caller
            // leaves the connection open.
            if (p_sqlPolaczenie.Connection.State == ConnectionState.Open)
                return true;
            try
            {
                // A false from Open lets the caller return null or -1. An exception from Open is
                // rethrown as SQLDostepException, whatever p_bCzyObsluzycWyjatek says.
                if (!p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                    return false;
            }
            catch (Exception ex)
            {
                throw new SQLDostepException(Napisy.Napis(p_strKomentarz), Napisy.Napis("Nie udało się połączyć z bazą") + "\r\n" + ex.Message, string.Empty, p_sqlKomenda.CommandText);
            }
            p_bCzyZamknac = true;
            return true;
        }

        /// <summary>
        /// Okno z opisem błędu albo SQLDostepException z tym opisem.
        /// </summary>
        public static void ObsluzWyjatek(SqlException p_ex, string p_strKomentarz, string p_strKomenda, bool p_bPokazOkno)
        {
            string strOpisBledu = string.Empty;
            string strProcedura = string.Empty;
            // Each SqlError adds its message on a new line plus a Procedure/Line block; two errors
            // give two message lines and two blocks.
            foreach (SqlError sqlEr in p_ex.Errors)
            {
                if (strOpisBledu.Length > 0)
                    strOpisBledu += "\r\n";
                strOpisBledu += Napisy.Napis(sqlEr.Message);
                strProcedura += Napisy.Napis("Procedura") + ": " + sqlEr.Procedure + "\r\n" + Napisy.Napis("Linia") + ": " + sqlEr.LineNumber.ToString() + "\r\n";
            }
            // With no SqlError in the collection, the exception's own Message is used.
            if (strOpisBledu.Length == 0)
                strOpisBledu = p_ex.Message;

            // After the box the method returns normally, and the caller then returns its own null
            // or -1.
            if (p_bPokazOkno)
                MessageBox.Show(strOpisBledu + "\r\n" + strProcedura + "\r\n" + p_strKomenda, p_strKomentarz);
            else
                throw new SQLDostepException(p_strKomentarz, strOpisBledu, strProcedura, p_strKomenda);
        }
        #endregion
    }
}
