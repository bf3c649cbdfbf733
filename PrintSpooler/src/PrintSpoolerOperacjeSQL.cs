using System;
using System.Data;
using Narzedzia;
using SQLDostep;

namespace PrintSpooler
{
	/// <summary>
	/// Wrapper na funkcje SQLowe modułu PrintSpooler
	/// </summary>
	public static class PrintSpoolerOperacjeSQL
	{

		#region "Dostęp do SQL'a"

		/// <summary>
		/// Określa, czy pobierać PSL'e przez procedurę składowaną
		/// </summary>
        private static bool CzyPobierzPSLviaSP
        {
            get
            {
                // Jeżeli nie ustawiłem instancji wcześniej i nie sprawdziłem, czy semafor dla procedur składowych jest uruchomiony
                if (!m_bCzyUstawionoPobierzPSLviaSP && Semafory._WartoscSemafora("PSLviaSP") == "1")
                {
                    m_bCzyPobierzPSLviaSP = true;
                }

                return m_bCzyPobierzPSLviaSP;
            }
        }

        /// <summary>
        /// Obiekt połączenia
        /// </summary>
		private static SqlPolaczenie _sqlpolaczenie
		{
			get
			{
				// The connection is passed back to SqlExec.Polacz on every access and the result
				// is stored again, so all queries in this class share one connection object.
				m_sqlpolaczenie = SqlExec.Polacz(m_sqlpolaczenie, false);
				return m_sqlpolaczenie;
			}
		}

		/// <summary>
		/// Czy pobierać PSL'e przez procedurę składowaną
		/// </summary>
		private static bool m_bCzyPobierzPSLviaSP = false;

		/// <summary>
		/// Czy ustawiono sposób pobierania PSL'i
		/// </summary>
		private static bool m_bCzyUstawionoPobierzPSLviaSP = false;

		/// <summary>
		/// Obiekt bazodanowy
		/// </summary>
		private static SqlPolaczenie m_sqlpolaczenie = new SqlPolaczenie();

		/// <summary>
		/// Zwraca zawartość pola PLK_Tresc wskazanego pliku
		/// </summary>
		/// <param name="p_iIDPliku">ID wskazanego PLK</param>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <returns>Zawartość PLK_Tresc lub pusta tablica bajtowa w przypadku braku rekordów</returns>
		public static byte[] PobierzPLK(Int32 p_iIDPliku, bool p_bPominSemafor)
		{
			// The nolock hint lets the read see uncommitted content of the file row.
			String l_sSQL = "select PLK_Tresc from PLK_Pliki with (nolock) where PLK_ID = " + p_iIDPliku;
			DataSet l_dDataSet = new DataSet();

			if (p_bPominSemafor)
			{
				l_dDataSet = SqlExec.PobierzDataSetNiezaleznie(_sqlpolaczenie, l_sSQL, true);
			}
			else
			{
				l_dDataSet = SqlExec.PobierzDataSet(_sqlpolaczenie, l_sSQL, false, true);
			}

			byte[] l_bBLOB = new Byte[0];

			// An empty array is returned when no row matches, unlike PobierzPlikZaID, which throws
			// in that case.
			if (l_dDataSet != null && l_dDataSet.Tables.Count > 0 && l_dDataSet.Tables[0].Rows.Count > 0)
			{
				// The cast needs a non-null PLK_Tresc; a DBNull value would throw
				// InvalidCastException.
				l_bBLOB = (Byte[])l_dDataSet.Tables[0].Rows[0].ItemArray[0];
			}

			l_dDataSet.Dispose();

			return l_bBLOB;
		}

		/// <summary>
		/// Pobiera listę PSZ
		/// </summary>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <returns>Zbiór rekordów PSZ</returns>
		public static DataSet PobierzListePSZ(bool p_bPominSemafor)
		{
			string l_sSQL = "select * from PSZ_PrintSpoolerZamowienia with (nolock)";

			if (p_bPominSemafor)
			{
				return SqlExec.PobierzDataSetNiezaleznie(_sqlpolaczenie, l_sSQL, false);
			}
			else
			{
				return SqlExec.PobierzDataSet(_sqlpolaczenie, l_sSQL, false, false);
			}
		}

		/// <summary>
		/// Pobiera listę primspoolerów
		/// </summary>
		/// <param name="p_bCzyOpoznioneNatychmiast">Pobrać PSL'e opóźnione ze statusem "natychmiast" czy opóźnione z datą wykonania natychmiast</param>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <param name="p_bPomijajUkryte">Pomija ukryte na liście wydruki</param>
		/// <returns>Zbiór rekordów</returns>
		internal static DataSet PobierzPSLListe(bool p_bPominSemafor, bool p_bCzyOpoznioneNatychmiast, bool p_bPomijajUkryte)
		{
			// Both flags are passed to fnPSL_Lista as 1/0 literals, e.g. (true, false) gives
			// "fnPSL_Lista(1,0)". Rows come newest document first, then by print type descending.
			string l_sSQL = String.Format("select * from fnPSL_Lista({0},{1}) order by DSRID desc, PSZID desc" , p_bCzyOpoznioneNatychmiast ? "1" : "0", p_bPomijajUkryte ? "1" : "0");

            if (p_bPominSemafor)
            {
                return SqlExec.PobierzDataSetNiezaleznie(_sqlpolaczenie, l_sSQL, false);
            }
            else
            {
                return SqlExec.PobierzDataSet(_sqlpolaczenie, l_sSQL, false, false);
            }
		}

		/// <summary>
		/// Pobiera listę ewentualnie przefiltrowaną
		/// </summary>
		/// <param name="p_lDSRID">ID transakcji</param>
		/// <param name="p_byPSZID">ID typu wydruku</param>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <returns>Zbiór rekordów PSL. Pusty w przypadku pustej lub braku połączenia</returns>
		internal static DataSet PobierzPSL(Int64 p_lDSRID, byte p_byPSZID, bool p_bPominSemafor)
		{
			string l_sSQL = String.Empty;

			// The semaphore decides whether the stored procedure or the view supplies the rows.
			if (CzyPobierzPSLviaSP)
			{
				l_sSQL = "exec spPSL_Zamowienie " + p_lDSRID.ToString() + " , " + p_byPSZID.ToString();
			}
			else
			{
				//nie używamy procek
				l_sSQL = "select * from VPSL_Zamowienia where PSL_DSRID = " + p_lDSRID.ToString() + " and PSL_PSZID = " + p_byPSZID.ToString() + " ORDER BY PSL_ID";
			}

			if (p_bPominSemafor)
			{
				return SqlExec.PobierzDataSetNiezaleznie(_sqlpolaczenie, l_sSQL, false);
			}
			else
			{
                return SqlExec.PobierzDataSet(_sqlpolaczenie, l_sSQL, false, false);
			}
		}

		/// <summary>
		/// Uruchamia procedurę składową generującą wskazaną sekwencję printspoolerów
		/// </summary>
		/// <param name="p_lDSRID">ID dokumentu</param>
		/// <param name="p_iOPRID">ID operatora wywołującego</param>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <returns>Zbiór rekordów PSL. Pusty w przypadku pustej lub braku połączenia</returns>
		internal static DataSet spPSL_Generuj(Int64 p_lDSRID, Int32 p_iOPRID, bool p_bPominSemafor)
		{
			// The procedure's return code is selected as column "wynik" so it comes back in the
			// DataSet. The station ID is taken from Parametry.STAID, not from the caller.
			string l_sSQL = "declare @w int exec @w = dbo.spPSL_Generuj " + p_lDSRID.ToString() + ", " + Parametry.STAID.ToString() + ", " + p_iOPRID.ToString() + " select @w as wynik ";

			if (p_bPominSemafor)
			{
				return SqlExec.PobierzDataSetNiezaleznie(_sqlpolaczenie, l_sSQL, false);
			}
			else
			{
                return SqlExec.PobierzDataSet(_sqlpolaczenie, l_sSQL, false, false);
			}
		}

		/// <summary>
		/// Usuwa niewydrukowane linijki PSL wskazanego dokumentu i wydruku
		/// </summary>
		/// <param name="p_lDSRID">ID dokumentu</param>
		/// <param name="p_byPSZID">ID wydruku</param>
		/// <returns>Czy usunięto rekordy</returns>
		internal static bool UsunPSL(Int64 p_lDSRID, byte p_byPSZID)
		{
			// Only lines with PSL_Status = 0 are deleted; lines with any other status for the same
			// document and print type are kept.
			string l_sSQL = "delete from PSL_PrintSpoolerLinijki with (rowlock) where PSL_Status = 0 and PSL_DSRID = " + p_lDSRID.ToString() + " and PSL_PSZID = " + p_byPSZID.ToString();

			// Zero affected rows counts as failure, so calling this when nothing is left to delete
			// returns false.
			if (SqlExec.Wykonaj(_sqlpolaczenie, l_sSQL, false) <= 0)
			{
				return false;
			}

			return true;
		}

		#endregion


		#region "Stara wersja konstruktora RWD"

		/// <summary>
		/// Pobiera zbiór rekordów linijek rachunku
		/// </summary>
		/// <param name="p_lDSRID">Identyfikator dokumentu</param>
		/// <returns>Rekordset. Null w przypadku braku połączenia z bazą</returns>
		internal static DataSet LinijkiRachunkuDoWydruku(Int64 p_lDSRID)
		{
			// This uses a new connection object instead of the shared one above.
			return SqlKomendy.LinijkiRachunkuDoWydruku(new SqlPolaczenie(), p_lDSRID);
		}

		/// <summary>
		/// Pobiera zbiór rekordów NAGLOWKÓW rachunku
		/// </summary>
		/// <param name="p_lDSRID">Identyfikator dokumentu</param>
		/// <returns>Rekordset. Null w przypadku braku połączenia z bazą</returns>
		internal static DataSet NaglowekRachunkuDoWydruku(Int64 p_lDSRID)
		{
			return SqlKomendy.NaglowekRachunkuDoWydruku(new SqlPolaczenie(), p_lDSRID);
		}

		#endregion


		#region "PLK_Pliki"


		/// <summary>
		/// Zwraca dane pliku PLK
		/// </summary>
		/// <param name="p_iPLKID">ID pliku</param>
		/// <param name="p_bPominSemafor">Czy pominąć semafora</param>
		/// <returns>Zawartość PLK_Tresc</returns>
		internal static byte[] PobierzPlikZaID(Int32 p_iPLKID, bool p_bPominSemafor)
		{

			// Unlike PobierzPLK, each branch here builds its own new connection.
			String l_sSQL = "select PLK_Tresc from PLK_Pliki with (nolock) where PLK_ID = " + p_iPLKID;

			byte[] l_bTemplate = null;

			if (p_bPominSemafor)
			{
                DataSet l_dDataSet = SqlExec.PobierzDataSetNiezaleznie(new SqlPolaczenie(), l_sSQL, false);
				if (l_dDataSet != null && l_dDataSet.Tables.Count > 0 && l_dDataSet.Tables[0].Rows.Count > 0)
				{
					l_bTemplate = (Byte[])l_dDataSet.Tables[0].Rows[0].ItemArray[0];
				}

				l_dDataSet.Dispose();
			}
			else
			{
				DataSet l_dDataSet = SqlExec.PobierzDataSet(new SqlPolaczenie(), l_sSQL , false, false);
				if (l_dDataSet != null && l_dDataSet.Tables.Count > 0 && l_dDataSet.Tables[0].Rows.Count > 0)
				{
					l_bTemplate = (Byte[])l_dDataSet.Tables[0].Rows[0].ItemArray[0];
				}
				l_dDataSet.Dispose();
			}

			// When no row matches, an exception naming the PLK ID is thrown instead of returning
			// null.
			if (l_bTemplate != null)
				return l_bTemplate;

			throw new Exception("No results for PLK = " + p_iPLKID);
		}
		#endregion

	}
}
