/*
 * Static SQL Server access layer: builds T-SQL text or stored-procedure commands for stations,
 * bills (DSR) and their lines (DSL), times, images, configuration and messages, and runs them on a
 * SqlPolaczenie supplied by the caller. Queries go through PobierzDataSet. It lets only one query
 * run at a time through one process-wide semaphore, opens and closes the connection only when it
 * found it closed, prefixes SELECT text with READ UNCOMMITTED and logs timings through
 * LogowanieSQL. Stored procedures go through WykonajProcedure, which returns @RETURN_VALUE or
 * negative failure codes. SQL errors end in ObsluzWyjatek, which either shows a message box or
 * throws SQLDostepException. The station id and the offset to the server clock are cached in
 * static fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using Narzedzia;

namespace Aplikacja
{
    public class SqlKomendy
    {
        /// <summary>
        /// 0 means "not loaded yet". PobierzSTAID also returns 0 for an unknown station number, so
        /// a missing station is queried again on every read of _STAID.
        /// </summary>
        private static int m_iSTAID = 0;
        public static int _STAID
        {
            get
            {
                // Lazy load on a fresh SqlPolaczenie for the configured station number; setting
                // _STAID to 0 forces the next read to query again.
                if( m_iSTAID == 0 )
                    m_iSTAID = PobierzSTAID( new SqlPolaczenie(), KonfiguracjaPolaczenia.NrStanowiska );
                return m_iSTAID;
            }
            set
            {
                m_iSTAID = value;
            }
        }
        
        /// <summary>
        /// Doubles single quotes so the text can sit inside a SQL string literal, e.g. it's becomes
        /// it''s; null and empty both give an empty string.
        /// </summary>
        public static string Str( string p_strString )
        {
            if( string.IsNullOrEmpty( p_strString ) )
                return string.Empty;
            return p_strString.Replace( "'", "''" );
        }

        /// <summary>
        /// Years before 2000, including DateTime.MinValue, are replaced by a fixed literal; other
        /// values get a 24-hour, culture-independent pattern that SQL Server parses as a date.
        /// </summary>
        public static string DataCzas( DateTime p_datData )
        {
            if( p_datData.Year < 2000 )
                return "2001-01-01 00:00:00";

            return p_datData.ToString( "yyyy-MM-dd HH:mm:ss" );
        }

        /// <summary>
        /// The query uses isnull, so a NULL id reads as 0. A missing row, an empty result or a null
        /// DataSet also yields 0. Query errors are not shown in a dialog, because the two-argument
        /// PobierzDataSet lets them surface as exceptions.
        /// </summary>
        public static int PobierzSTAID( SqlPolaczenie p_sqlPolaczenie, int p_iNrStanowiska )
        {
            string strSQL = "SELECT isnull(STA_ID,0) as STA_ID from STA_Stanowiska where STA_Nr = " + p_iNrStanowiska.ToString();
            int iRes = 0;
            DataSet dsDane = PobierzDataSet( p_sqlPolaczenie, strSQL );
            if( dsDane != null && dsDane.Tables.Count > 0 && dsDane.Tables[0].Rows.Count > 0 && dsDane.Tables[0].Rows[0].ItemArray.Length > 0 )
            {
                iRes = WalkaZNullami.Int2Int( dsDane.Tables[0].Rows[0]["STA_ID"] );
            }
            return iRes;
        }

        /// <summary>
        /// Reads the value from the first row of ZMI_Zmienne; no row, or a null DataSet, gives 0.
        /// </summary>
        public static int PobierzIloscKDS( SqlPolaczenie p_sqlPolaczenie )
        {
            string strSQL = "SELECT isnull(ZMI_IloscKDS,0) as ZMI_IloscKDS from ZMI_Zmienne";
            int iRes = 0;
            DataSet dsDane = PobierzDataSet( p_sqlPolaczenie, strSQL );
            if( dsDane != null && dsDane.Tables.Count > 0 && dsDane.Tables[0].Rows.Count > 0 && dsDane.Tables[0].Rows[0].ItemArray.Length > 0 )
            {
                iRes = WalkaZNullami.Int2Int( dsDane.Tables[0].Rows[0]["ZMI_IloscKDS"] );
            }
            return iRes;
        }

        #region Blokowanie
        /// <summary>
        /// A single-slot Semaphore used as a mutex, so any thread may release it. Every path in
        /// PobierzDataSet that acquired it must call Release exactly once, including the error
        /// paths, or all later queries wait for the timeouts.
        /// </summary>
        public static System.Threading.Semaphore m_semafor = new System.Threading.Semaphore( 1, 1 );

        /// <summary>
        /// The command type is not set here because WykonajProcedure sets StoredProcedure. Errors
        /// are not shown in a dialog, so a SqlException reaches this method as SQLDostepException
        /// and becomes -1000. A connection that fails to open gives -100.
        /// </summary>
        public static int SQLBlokadaZaloz( SqlPolaczenie p_sqlPolaczenie, string p_strZasob )
        {
            int iRes; 
            SqlCommand sqlCmd = new SqlCommand( "spBlokadaZaloz" );
            sqlCmd.Parameters.Add( "@p_strZasob", SqlDbType.VarChar, 50 );
            sqlCmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );

            sqlCmd.Parameters["@p_strZasob"].Value = p_strZasob;
            sqlCmd.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            try
            {
                iRes = WykonajProcedure( p_sqlPolaczenie, sqlCmd, null, false );
            }
            catch
            {
                return -1000;
            }

            // WykonajProcedure already returned this same @RETURN_VALUE, so a positive value is
            // read again unchanged; zero and negative codes pass through as they are.
            if( iRes > 0 )
                return ( int )sqlCmd.Parameters["@RETURN_VALUE"].Value;
            return iRes;
        }

        /// <summary>
        /// Mirrors SQLBlokadaZaloz, with the same result codes: -1000 on any exception, -100 when
        /// the connection cannot be opened, otherwise the procedure's return value.
        /// </summary>
        public static int SQLBlokadaZdejmij( SqlPolaczenie p_sqlPolaczenie, string p_strZasob )
        {
            int iRes;
            SqlCommand sqlCmd = new SqlCommand( "spBlokadaZdejmij" );
            sqlCmd.Parameters.Add( "@p_strZasob", SqlDbType.VarChar, 50 );
            sqlCmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );

            sqlCmd.Parameters["@p_strZasob"].Value = p_strZasob;
            sqlCmd.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;
            try
            {
                iRes = WykonajProcedure( p_sqlPolaczenie, sqlCmd, null, false );
            }
            catch
            {
                return -1000;
            }
            if( iRes > 0 )
                return ( int )sqlCmd.Parameters["@RETURN_VALUE"].Value;
            return iRes;
        }
        #endregion

        /// <summary>
        /// Returns DateTime.MinValue when the query throws, when the result is not exactly one row,
        /// when the value is NULL, or when its text does not parse. The value is converted through
        /// ToString and Convert.ToDateTime, so it round-trips through the current culture.
        /// </summary>
        public static DateTime CzasSemafora( SqlPolaczenie p_sqlPolaczenie )
        {
            DateTime datSemafor = DateTime.MinValue;

            string strKomenda = "SELECT SEM_ZmianaRachunkowPOSKDS FROM SEM_SEMAFOR with (nolock)";

            DataSet dsDane = null;

            try
            {
                dsDane = PobierzDataSet( p_sqlPolaczenie, strKomenda, false, false );
            }
            catch
            {
                return DateTime.MinValue;
            }

            if( dsDane != null && dsDane.Tables.Count == 1 && dsDane.Tables[0].Rows.Count == 1 && dsDane.Tables[0].Rows[0]["SEM_ZmianaRachunkowPOSKDS"] != DBNull.Value )
            {
                try
                {
                    datSemafor = Convert.ToDateTime( dsDane.Tables[0].Rows[0]["SEM_ZmianaRachunkowPOSKDS"].ToString() );
                }
                catch
                {
                    datSemafor = DateTime.MinValue;
                }
            }

            return datSemafor;
        }

        /// <summary>
        /// Each row comes back with a constant bit column wybrany set to 1, so every listed item
        /// starts out selected.
        /// </summary>
        internal static DataSet PSZLista(SqlPolaczenie p_sqlPolaczenie)
        {
            string strKomenda = @"select PSZ_ID, PSZ_Nazwa, CONVERT(BIT, 1) AS wybrany from PSZ_PrintSpoolerZamowienia where PSZ_CzyZablokowany = 0 and PSZ_czyPrezentowacNaKDS = 1";
            return PobierzDataSet( p_sqlPolaczenie, strKomenda );
        }

        /// <summary>
        /// Offset of local time minus server time, taken from the last sync that passed the
        /// consistency check.
        /// </summary>
        static TimeSpan m_tsRoznicaZSQL;
        /// <summary>
        /// Local time of the last accepted sync; it starts as MinValue, so the first CzasSQL call
        /// always queries the server.
        /// </summary>
        static DateTime m_dtCzasSynchronizacjiZSQL;
        public static DateTime CzasSQL( SqlPolaczenie p_sqlPolaczenie )
        {
            return CzasSQL( p_sqlPolaczenie, false );
        }


        /// <summary>
        /// Within 60 minutes of the last accepted sync, the server time is estimated without a
        /// round trip. For example, an offset of +5 s and a local time of 12:00:10 give 12:00:05.
        /// </summary>
        public static DateTime CzasSQL( SqlPolaczenie p_sqlPolaczenie, bool p_bCzyBezwzglednieOdczytac )
        {
            // Resetting the sync time to MinValue makes the elapsed time huge, which forces a
            // fresh read from the server.
            if( p_bCzyBezwzglednieOdczytac )
                m_dtCzasSynchronizacjiZSQL = DateTime.MinValue;

            DateTime datCzasLokalny = DateTime.Now;
            TimeSpan tsRoznicaCzasu = datCzasLokalny - m_dtCzasSynchronizacjiZSQL;

            if( tsRoznicaCzasu.TotalMinutes < 60 )
                return datCzasLokalny.AddSeconds( -m_tsRoznicaZSQL.TotalSeconds );

            string strKomenda = "select getdate() as dataczas";

            try
            {
                // Three separate getdate() reads each give a local-minus-server difference. Each
                // difference includes that query's round trip, so a slow or stalled query makes
                // the readings disagree.
                DateTime dt1 = WalkaZNullami.DateTime2DateTime( PobierzDataSet( p_sqlPolaczenie, strKomenda ).Tables[0].Rows[0].ItemArray[0] );
                DateTime dt3a = DateTime.Now;
                TimeSpan ts1 = dt3a - dt1;
                DateTime dt2 = WalkaZNullami.DateTime2DateTime( PobierzDataSet( p_sqlPolaczenie, strKomenda ).Tables[0].Rows[0].ItemArray[0] );
                TimeSpan ts2 = DateTime.Now - dt2;
                DateTime dt3 = WalkaZNullami.DateTime2DateTime( PobierzDataSet( p_sqlPolaczenie, strKomenda ).Tables[0].Rows[0].ItemArray[0] );
                TimeSpan ts3 = DateTime.Now - dt3;
                // The offset is cached only when all three differences agree pairwise within 10 s.
                // Otherwise nothing is cached and the next call queries again.
                if( Math.Abs( ts1.TotalSeconds - ts2.TotalSeconds ) < 10
                &&  Math.Abs( ts2.TotalSeconds - ts3.TotalSeconds ) < 10
                &&  Math.Abs( ts1.TotalSeconds - ts3.TotalSeconds ) < 10 )
                {
                    // The first difference and the local time taken right after it are stored
                    // together, so the estimate and the 60-minute window share one reference
                    // point.
                    m_tsRoznicaZSQL = ts1;
                    m_dtCzasSynchronizacjiZSQL = dt3a;
                }
                // After a refresh the raw server time of the first read is returned, not an
                // estimate.
                return dt1;
            }
            catch( Exception )
            {
                // Any failure, including a null DataSet, falls back to local time and leaves the
                // cache as it was.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Returns null when there is no row or the blob is empty. A NULL value or unreadable image
        /// data throws inside the try and also ends as null. The MemoryStream is left open because
        /// Image.FromStream needs its stream for as long as the image is used.
        /// </summary>
        public static Image POSManager_PobierzObrazek( SqlPolaczenie p_sqlPolaczenie, int p_iObrazkaID )
        {
            string strKomenda = "SELECT [OBR_Image] FROM [OBR_Obrazki] where OBR_ID=" + p_iObrazkaID.ToString().Trim();

            try
            {
                DataSet ds = PobierzDataSet( p_sqlPolaczenie, strKomenda, false, false );

                if( ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ( (byte[])ds.Tables[0].Rows[0].ItemArray[0] ).Length > 0 )
                {
                    return Image.FromStream( new System.IO.MemoryStream( ( (byte[])ds.Tables[0].Rows[0].ItemArray[0] ) ) );
                }
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Sorting by DSL_ID after the position gives a stable order for lines that share a
        /// position number.
        /// </summary>
        public static DataSet fnDSL_LinijkiRachunkuBezStorn( SqlPolaczenie p_sqlPolaczenie, long p_lDSR_ID )
        {
            string strKomenda = string.Format( "select * from fnDSL_LinijkiRachunkuBezStornWrazZFPL({0}) order by DSL_NrPozycji, DSL_ID ", p_lDSR_ID );
            return PobierzDataSet( p_sqlPolaczenie, strKomenda );
        }

        /// <summary>
        /// Returns the row only when the function yields exactly one; zero rows, several rows or a
        /// null DataSet all give null.
        /// </summary>
        public static DataRow PobierzSzczegolyLinijki(SqlPolaczenie p_sqlPolaczenie, long p_lDSL_ID)
        {
            string strKomenda = "select * from fnDSL_SzczegolyLinijki(" + p_lDSL_ID.ToString() + "," + _STAID.ToString() + ")";
            DataSet dsDane = PobierzDataSet( p_sqlPolaczenie, strKomenda );
            if (dsDane != null && dsDane.Tables.Count == 1 && dsDane.Tables[0].Rows.Count == 1)
            {
                return dsDane.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        public static long ZmienIloscWLinijce(SqlPolaczenie p_sqlPolaczenie, long p_lDSL_ID, decimal p_decNowaIlosc, int p_iZalogowanyUzytkownik, byte p_byDLS_PoZmianie)
        {
            string strKomenda = "declare @i int Exec @i=spDSL_ZmienIlosc " + p_lDSL_ID.ToString() + "," + _STAID.ToString() + "," + p_iZalogowanyUzytkownik.ToString() + "," + p_decNowaIlosc.ToString( "0.#########" ).Replace( ',', '.' ) + "," + p_byDLS_PoZmianie.ToString() + " select @i as wynik";
            DataSet dsDane = PobierzDataSet( p_sqlPolaczenie, strKomenda, false, false );
            if (dsDane != null && dsDane.Tables.Count > 0 && dsDane.Tables[0].Rows.Count > 0)
            {
                return Convert.ToInt64(dsDane.Tables[0].Rows[0]["wynik"]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// "where 1=1" lets every optional filter be appended with " and ". An SSG number of 0 or
        /// below adds no SSG filter, and the KDS.FiltrDSR semaphore value is inserted as a raw
        /// predicate. Order codes: 0 and 2 put the newest opening time first, 1 and 3 the oldest
        /// first. Codes 4 to 9 sort by a chain of fallbacks in ascending or descending order. For
        /// example, 6 sorts by preparation time, then order time when that is NULL, then opening
        /// time. Any other code adds no ORDER BY.
        /// </summary>
        public static DataSet fnDSR_RachunkiDlaKDS(SqlPolaczenie p_sqlPolaczenie, int p_iZalogowanyUzytkownik, int p_iSSG_nr, int p_iPorzadek, int p_iDLSOd, int p_iDLSDo)
        {
            string strKomenda = "select * from fnDSR_RachunkiDlaTinyKDSWnetrze(" + _STAID.ToString() + "," + p_iZalogowanyUzytkownik.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace("'", "''") + "'," + p_iDLSOd.ToString() + "," + p_iDLSDo.ToString() + ") where 1=1 ";
            if (p_iSSG_nr > 0)
                strKomenda += " and  SSG_Nr = " + p_iSSG_nr.ToString();

			string strFiltrDSR = Semafory._WartoscSemafora( "KDS.FiltrDSR" );
			if( strFiltrDSR.Length > 0 )
				strKomenda += " and (" + strFiltrDSR + ")";

            if (p_iPorzadek == 0 || p_iPorzadek == 2)
            {
                strKomenda += " ORDER BY DSR_DataOtwarcia desc ";
            }
            else if (p_iPorzadek == 1 || p_iPorzadek == 3)
            {
                strKomenda += " ORDER BY DSR_DataOtwarcia ";
            }
            else if (p_iPorzadek == 4)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasZamowienia,DSR_DataOtwarcia) ";
            }
            else if (p_iPorzadek == 5)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasZamowienia,DSR_DataOtwarcia) desc ";
            }
            else if (p_iPorzadek == 6)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasPrzygotowania,DSR_CzasZamowienia,DSR_DataOtwarcia) ";
            }
            else if (p_iPorzadek == 7)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasPrzygotowania,DSR_CzasZamowienia,DSR_DataOtwarcia) desc";
            }
            else if (p_iPorzadek == 8)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasDostarczenia,DSR_CzasPrzygotowania,DSR_CzasZamowienia,DSR_DataOtwarcia)  ";
            }
            else if (p_iPorzadek == 9)
            {
                strKomenda += " ORDER BY coalesce(DSR_CzasDostarczenia,DSR_CzasPrzygotowania,DSR_CzasZamowienia,DSR_DataOtwarcia) desc";
            }

            return PobierzDataSet(p_sqlPolaczenie, strKomenda);
        }

        /// <summary>
        /// Unlike the live list, the SSG number is always passed to the function, and only order
        /// codes 0 and 1 add sorting.
        /// </summary>
        public static DataSet fnDSR_TinyKDSHistoria(SqlPolaczenie p_sqlPolaczenie, int p_iZalogowanyUzytkownik, int p_iSSG_nr, int p_iPorzadek, int p_iDLSOd, int p_iDLSDo )
        {
            string strKomenda = "select * from fnDSR_TinyKDSHistoria(" + _STAID.ToString() + "," + p_iZalogowanyUzytkownik.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace( "'", "''" ) + "'," + p_iDLSOd.ToString() + "," + p_iDLSDo.ToString() + "," + p_iSSG_nr.ToString() + ") where 1=1 ";
            
            string strFiltrDSR = Semafory._WartoscSemafora( "KDS.FiltrDSR" );
            if( strFiltrDSR.Length > 0 )
                strKomenda += " and (" + strFiltrDSR + ")";

            if( p_iPorzadek == 0 )
            {
                // Within the same opening time and bill, lines already finally prepared (1) sort
                // before unprepared ones (0).
                strKomenda += " ORDER BY DSR_DataOtwarcia desc, DSR_ID, case when DSZ_PrzygotowanoOstatecznie is null then 0 else 1 end desc ";
            }
            else if( p_iPorzadek == 1 )
            {
                strKomenda += " ORDER BY DSR_DataOtwarcia     , DSR_ID, case when DSZ_PrzygotowanoOstatecznie is null then 0 else 1 end desc ";
            }

            return PobierzDataSet( p_sqlPolaczenie, strKomenda );
        }

        public static DataSet fnDSL_LinijkiDlaKDS(SqlPolaczenie p_sqlPolaczenie, int p_iZalogowanyUzytkownik, int p_iSSG_nr, string p_strListaPSZ, int p_iDLSOd, int p_iDLSDo)
        {
            // The KDS name is escaped inline; the SSG filter is added only for a positive number.
            string strKomenda = "select * from fnDSL_LinijkiDlaTinyKDSWnetrze(" + _STAID.ToString() + "," + p_iZalogowanyUzytkownik.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace("'", "''") + "'," + p_iDLSOd.ToString() + "," + p_iDLSDo.ToString() + ") where 1=1 ";
            if (p_iSSG_nr > 0)
                strKomenda += " and SSG_Nr = " + p_iSSG_nr.ToString();

            // Only the Przywolywacz kind sorts by ts, following _KDSKolejnoscDSR (0 or 2
            // descending, 1 or 3 ascending). Every other case groups lines by bill, then serving
            // order, then position.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Przywolywacz)
            {
                if (KDSParametry._KDSKolejnoscDSR == 0 || KDSParametry._KDSKolejnoscDSR == 2)
                    strKomenda += " ORDER BY ts desc ";
                else if (KDSParametry._KDSKolejnoscDSR == 1 || KDSParametry._KDSKolejnoscDSR == 3)
                    strKomenda += " ORDER BY ts ";
                else
                    strKomenda += " order by DSL_DSRID, DSL_KolejnoscPodawania, DSL_NrPozycji";
            }
            else
                strKomenda += " order by DSL_DSRID, DSL_KolejnoscPodawania, DSL_NrPozycji";

            return PobierzDataSet(p_sqlPolaczenie, strKomenda);
        }

        public static DataSet spDSR_Summoner(SqlPolaczenie p_sqlPolaczenie)
        {
            // Station id, escaped KDS name, SSG number and order code are passed as positional
            // procedure arguments.
            string strKomenda = "exec spDSR_Summoner " + _STAID.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace("'", "''") + "'," + KDSParametry._KDSSSGNr.ToString() + "," + KDSParametry._KDSKolejnoscDSR.ToString();
            return PobierzDataSet(p_sqlPolaczenie, strKomenda);
        }

        public static DataSet spDSL_Summoner(SqlPolaczenie p_sqlPolaczenie)
        {
            string strKomenda = "exec spDSL_Summoner " + _STAID.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace("'", "''") + "'," + KDSParametry._KDSSSGNr.ToString() + "," + KDSParametry._KDSKolejnoscDSR.ToString();
            return PobierzDataSet(p_sqlPolaczenie, strKomenda);
        }

        public static DataSet fnDSZ_Czasy(SqlPolaczenie p_sqlPolaczenie, int p_iSredniCzasWydawkiMinuty, int p_iSredniCzasWydawkiRachunki)
        {
            // The KDS name is the last argument here, unlike in the other table functions.
            string strKomenda = "select * from fnDSZ_Czasy(" + _STAID.ToString() + "," + p_iSredniCzasWydawkiMinuty.ToString() + "," + p_iSredniCzasWydawkiRachunki.ToString() + ",'" + KDSParametry._KDSPSZNazwa.Replace("'", "''") + "')";

            // The base query has no where clause, so the DSZ filter starts one with "where"
            // instead of "and".
            string strFiltrDSZ = Semafory._WartoscSemafora( "KDS.FiltrDSZ" );
            if( strFiltrDSZ.Length > 0 )
                strKomenda += " where (" + strFiltrDSZ + ")";

            strKomenda += " order by CzasStop desc, DSR desc";
            return PobierzDataSet(p_sqlPolaczenie, strKomenda);
        }

        /// <summary>
        /// Uses the two-argument WykonajProcedure, so a SqlException shows a message box and gives
        /// -1. A failed connection gives -100. Otherwise the procedure's return value comes back.
        /// </summary>
        public static int ZmienStanZamowienia(SqlPolaczenie p_sqlPolaczenie, long p_lDSL_ID, byte p_byStanZamowienia, int p_iZalogowanyUzytkownik)
        {
            int iResult = 0;
            SqlCommand sqlCmd = new SqlCommand("spDSL_ZmienStanZamowienia");
            sqlCmd.CommandType = CommandType.StoredProcedure;
            sqlCmd.Parameters.Add("@p_biDSL_ID", SqlDbType.BigInt);
            sqlCmd.Parameters.Add("@p_iSTA_ID", SqlDbType.Int);
            sqlCmd.Parameters.Add("@p_iOPR_ID", SqlDbType.Int);
            sqlCmd.Parameters.Add("@p_tiDLS_ID", SqlDbType.TinyInt);
            sqlCmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
            sqlCmd.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            sqlCmd.Parameters["@p_biDSL_ID"].Value = p_lDSL_ID;
            sqlCmd.Parameters["@p_iSTA_ID"].Value = _STAID;
            sqlCmd.Parameters["@p_iOPR_ID"].Value = p_iZalogowanyUzytkownik;
            sqlCmd.Parameters["@p_tiDLS_ID"].Value = p_byStanZamowienia;
            iResult = WykonajProcedure(p_sqlPolaczenie, sqlCmd);
            if (iResult > 0)
            {
                return (int)sqlCmd.Parameters["@RETURN_VALUE"].Value;
            }
            else
            {
                return iResult;
            }
        }

        public static DataSet ListaObrazkowReklamowych( SqlPolaczenie p_sqlPolaczenie )
        {
            string strSQL = "SELECT * from fnSXO_ListaObrazkowDlaStanowiska(" + _STAID.ToString() + ")";

            return PobierzDataSet( p_sqlPolaczenie, strSQL, false, false );
        }

        /// <summary>
        /// Applied as CommandTimeout to every query and procedure run here.
        /// </summary>
        private static int CzasWykonaniaKomendy = 90; // 90 sekund.
        /// <summary>
        /// Text of the last command started here; ObsluzWyjatek appends it to error reports.
        /// </summary>
        private static string TrescKomendy = String.Empty;

        #region PobierzDataSet
        /// <summary>
        /// Single result set. Errors are not shown in a dialog, so a SqlException reaches the
        /// caller as SQLDostepException and a failed open as a plain Exception.
        /// </summary>
        public static DataSet PobierzDataSet( SqlPolaczenie p_sqlPolaczenie, string p_strKomenda )
        {
            return PobierzDataSet( p_sqlPolaczenie, p_strKomenda, false, false );
        }

        public static DataSet PobierzDataSet( SqlPolaczenie p_sqlPolaczenie,
                                              string p_strKomenda,
                                              bool CzyWieleTabel )
        {
            // Shows SQL errors in a message box and returns null instead of throwing.
            return PobierzDataSet( p_sqlPolaczenie, p_strKomenda, CzyWieleTabel, true );
        }

        public static DataSet PobierzDataSet( SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool CzyWieleTabel, bool p_bCzyObsluzycWyjatek )
        {
            // Taken before the semaphore wait, so the logged duration includes time spent queued.
            DateTime datStart = DateTime.Now;
            // First waits 3 s and logs a warning, then waits up to 5 more minutes. If both waits
            // fail, the method returns null without the semaphore, so it must not release.
            if( !m_semafor.WaitOne( 3000, true ) )
            {
                LogowanieSQL.Get().Zapisz( "Przekroczony czas oczekiwania 3 sekundy. Komenda " + p_strKomenda, EnumRezultatSQL.NiePolaczono );
                if( !m_semafor.WaitOne( 300000, true ) )
                {
                    LogowanieSQL.Get().Zapisz( "Przekroczony czas oczekiwania 5 minut. Komenda " + p_strKomenda, EnumRezultatSQL.NiePolaczono );
                    return null;
                }
            }

            // Only text that begins exactly with SELECT, in any case and with no leading
            // whitespace or declare, gets dirty reads. For example, fnPAR_OdczytajParametry starts
            // with a line break and is not prefixed.
            if( p_strKomenda.ToUpper().IndexOf( "SELECT" ) == 0 )
            {
                p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda;
            }

            TrescKomendy = p_strKomenda;
            bool bCzyZamknac = false;
            // A connection that was already open is used and left open; one opened here is closed
            // in the finally block.
            if( p_sqlPolaczenie.Connection.State != ConnectionState.Open )
            {
                bool bOtwarte;
                try
                {
                    // If Open throws, the semaphore is released before rethrowing. If it returns
                    // false, the failure is logged, then the method either throws "Connection
                    // problem" or returns null, depending on p_bCzyObsluzycWyjatek.
                    bOtwarte = p_sqlPolaczenie.Open( p_bCzyObsluzycWyjatek );
                }
                catch
                {
                    m_semafor.Release();
                    throw;
                }
                if( !bOtwarte )
                {
                    m_semafor.Release();
                    LogowanieSQL.Get().Zapisz( p_strKomenda, EnumRezultatSQL.NiePolaczono );
                    if( !p_bCzyObsluzycWyjatek )
                    {
                        throw new Exception( "Connection problem" );
                    }
                    return null;
                }
                bCzyZamknac = true;
            }
            SqlCommand sqlCmd = new SqlCommand( p_strKomenda, p_sqlPolaczenie.Connection );
            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandTimeout = CzasWykonaniaKomendy;
            SqlDataReader rsDane = null;

            string nazwaTabeli = "T";
            DataSet dsWynik = new DataSet();

            try
            {
                // The adapter creates one table per result set. The reader path reads only the
                // first result set into a single table named "T".
                if( CzyWieleTabel )
                {
                    SqlDataAdapter adapter = new SqlDataAdapter( sqlCmd );
                    adapter.Fill( dsWynik );
                }
                else
                {
                    rsDane = sqlCmd.ExecuteReader( CommandBehavior.SingleResult );
                    dsWynik.Tables.Add( nazwaTabeli );
                    dsWynik.Tables[nazwaTabeli].Load( rsDane );
                }
            }
            catch( SqlException ex )
            {
                // Released before ObsluzWyjatek because that method may throw SQLDostepException,
                // which would otherwise leave the semaphore held.
                m_semafor.Release();
                LogowanieSQL.Get().Zapisz( p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message );
                ObsluzWyjatek( ex, Napisy.Napis( "Pobranie danych z bazy" ), p_bCzyObsluzycWyjatek );
                return null;
            }
            catch
            {
                // Any non-SQL exception releases and propagates unchanged.
                m_semafor.Release();
                throw;
            }
            finally
            {
                // Runs after the catch blocks. It closes the connection only if this call opened
                // it, and closes the reader if one was created.
                if( p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac )
                    p_sqlPolaczenie.Close();

                if( rsDane != null && !rsDane.IsClosed )
                    rsDane.Close();
            }
            // The success path releases only here, after the finally block, so each path releases
            // exactly once.
            m_semafor.Release();

            DateTime datStop = DateTime.Now;
            double fCzasZapytania = datStop.Subtract( datStart ).TotalMilliseconds;
            // Log line format is elapsed-ms|command|DELAY, where DELAY is added when the whole
            // call took over 3000 ms.
            string strCzasZapytania = fCzasZapytania.ToString() + "|" + p_strKomenda + "|" + ( fCzasZapytania > 3000 ? "DELAY" : string.Empty );
            LogowanieSQL.Get().Zapisz( strCzasZapytania, EnumRezultatSQL.Sukces );
            return dsWynik;
        }
        #endregion
        #region WykonajProcedure
        /// <summary>
        /// Funkcja wykonuje procedure bez zmiany stanu obiektu
        /// </summary>
        /// <param name="p_sqlPolaczenie">Obiekt polaczenia</param>
        /// <param name="p_sqlKomenda">Polecenie SQL z procedura</param>
        /// <returns></returns>
        public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
        {
            TrescKomendy = "PROCEDURA " + p_sqlKomenda.CommandText;
            return WykonajProcedure(p_sqlPolaczenie, p_sqlKomenda, null, true);
        }

        public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran)
        {
            return WykonajProcedure( p_sqlPolaczenie, p_sqlKomenda, p_sqlTran, true );
        }

        public static int WykonajProcedure( SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran, bool p_bCzyObsluzycWyjatek )
        {
            TrescKomendy = "PROCEDURA " + p_sqlKomenda.CommandText;

            int iRezultat = 0;
            bool bToClose = false;
            if( p_sqlPolaczenie.Connection.State != ConnectionState.Open )
            {
                if( !p_sqlPolaczenie.Open() )
                {
                    LogowanieSQL.Get().Zapisz( p_sqlKomenda.CommandText, EnumRezultatSQL.NiePolaczono );
                    return -100;
                }
                else
                {
                    bToClose = (p_sqlTran != null);
                }
            }

            // The caller's command is changed in place: connection, procedure type, timeout and
            // transaction are all overwritten.
            p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
            p_sqlKomenda.CommandType = CommandType.StoredProcedure;
            p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
            p_sqlKomenda.Transaction = p_sqlTran;
            try
            {
                p_sqlKomenda.ExecuteNonQuery();
                iRezultat = WalkaZNullami.Int2Int( p_sqlKomenda.Parameters["@RETURN_VALUE"].Value );
            }
            catch( SqlException ex )
            {
                LogowanieSQL.Get().Zapisz( p_sqlKomenda.CommandText, EnumRezultatSQL.BladWykonania, ex.Message );
                ObsluzWyjatek( ex, Napisy.Napis( "Zapis danych do bazy" ), p_bCzyObsluzycWyjatek );
                return -1;
            }
            finally
            {
                if( p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bToClose )
                    p_sqlPolaczenie.Close();
            }
            LogowanieSQL.Get().Zapisz( p_sqlKomenda.CommandText, EnumRezultatSQL.Sukces, iRezultat.ToString() );
            return iRezultat;
        }
        #endregion
        /// <summary>
        /// Builds a readable description from the error text, which is split on CRLF. A noexpand
        /// hint discards everything gathered so far, replaces it with one message and stops. Lines
        /// on the harmless list are skipped. CHECK-constraint lines are parsed into constraint,
        /// column and table. Every other line is appended on a new line.
        /// </summary>
        public static void ObsluzWyjatek( SqlException p_ex, string p_strKomentarz, bool p_bPokazOkno )
        {
			string[] strKomunikatyNieOstrzezenia = new string[]
			{
				"The transaction ended in the trigger. The batch has been aborted.",
				"The statement has been terminated.",
				"Warning: Null value is eliminated by an aggregate or other SET operation."
			};

			string[] strSeparator = new string[1];
            strSeparator[0] = "\r\n";
            string strOpisBledu = "";
			string[] strKomunikaty = p_ex.Message.Split(strSeparator, StringSplitOptions.RemoveEmptyEntries);
			for( int i = 0; i < strKomunikaty.Length; i++ )
			{
				if( strKomunikaty[i].Contains( "Hint 'noexpand' on object" ) )
				{
					strOpisBledu = Napisy.Napis( "Brak indeksów" );
					break;
				}
				else if( Array.IndexOf( strKomunikatyNieOstrzezenia, strKomunikaty[i] ) >= 0 )
				{
					continue;
				}
				else if( strKomunikaty[i].IndexOf( "CHECK" ) != -1 && strKomunikaty[i].IndexOf( "column '" ) != -1 && strKomunikaty[i].IndexOf( "dbo." ) != -1 )
				{
					// The table is the text after "dbo." up to the next double quote, and the
					// column is the text after "column '" up to the next single quote.
					string strTabela = strKomunikaty[i].Substring( strKomunikaty[i].IndexOf( "dbo." ) + 4 );
					if( strTabela.IndexOf( "\"" ) != -1 )
						strTabela = strTabela.Substring( 0, strTabela.IndexOf( "\"" ) );

					string strPole = strKomunikaty[i].Substring( strKomunikaty[i].IndexOf( "column '" ) + 8 );
					if( strPole.IndexOf( "'" ) != -1 )
						strPole = strPole.Substring( 0, strPole.IndexOf( "'" ) );

					// The constraint name after "CK_" has its underscores turned into spaces, e.g.
					// CK_Ilosc_dodatnia gives "Ilosc dodatnia". This part is appended without a
					// leading line break.
					string strOgraniczenie = strKomunikaty[i].Substring( strKomunikaty[i].IndexOf( "CK_" ) + 3 );
					if( strOgraniczenie.IndexOf( "\"" ) != -1 )
						strOgraniczenie = strOgraniczenie.Substring( 0, strOgraniczenie.IndexOf( "\"" ) ).Replace( '_', ' ' );

					strOpisBledu += Napisy.Napis( "Naruszono ograniczenie" ) + ": " + Napisy.Napis( strOgraniczenie ) + " " + Napisy.Napis( "dla pola" ) + ": " + Napisy.Napis( strPole ) + " " + Napisy.Napis( "w tabeli" ) + ": " + Napisy.Napis( strTabela );
				}
				else
                    strOpisBledu += "\r\n" + Napisy.Napis( strKomunikaty[i] );
            }

			// Inner exception messages are appended line by line, minus the harmless ones, with no
			// noexpand or CHECK parsing.
			for( Exception exWewnetrzny = p_ex.InnerException; exWewnetrzny != null; exWewnetrzny = exWewnetrzny.InnerException )
			{
				string[] strKomunikaty2 = exWewnetrzny.Message.Split( strSeparator, StringSplitOptions.RemoveEmptyEntries );
				for( int n = 0; n < strKomunikaty2.Length; n++ )
				{
					if( Array.IndexOf( strKomunikatyNieOstrzezenia, strKomunikaty2[n] ) < 0 )
						strOpisBledu += "\r\n" + Napisy.Napis( strKomunikaty2[n] );
				}
			}

			string strProcedura = "";
            // Each SqlError contributes its procedure name and line number.
            foreach (SqlError sqlEr in p_ex.Errors)
            {
                strProcedura += Napisy.Napis( "Procedura" ) + ": " + sqlEr.Procedure + "\r\n" + Napisy.Napis( "Linia" ) + ": " + sqlEr.LineNumber.ToString() + "\r\n";
            }

            // The window and the exception carry the same parts: description, procedure list and
            // the last command text. With false, the caller must be ready to catch
            // SQLDostepException.
            if (p_bPokazOkno)
            {
				MessageBox.Show( strOpisBledu + DaneStale.ENTER.ToString() + DaneStale.LF.ToString() + strProcedura + DaneStale.ENTER.ToString() + DaneStale.LF.ToString() + TrescKomendy, p_strKomentarz);
            }
            else
            {
                throw new SQLDostepException(p_strKomentarz, strOpisBledu, strProcedura, TrescKomendy);
            }
        }

        /// <summary>
        /// Pobiera szegoly konfiguracyjne z bazy danych
        /// </summary>
        /// <param name="p_sqlPolaczenie">Polaczenie SQL</param>
        /// <param name="p_iOPR_ID">Numer operatora</param>
        /// <returns></returns>
        public static DataSet spKNF_Konfiguracja(SqlPolaczenie p_sqlPolaczenie, int p_iOPR_ID)
        {
            string strKomenda = "exec spKNF_Konfiguracja " + p_iOPR_ID.ToString() + "," + KonfiguracjaPolaczenia.NrStanowiska.ToString();

            DataSet dsDane = new DataSet();

            try
            {
                // Errors surface as exceptions, and the initial empty DataSet is replaced by the
                // result, which is null on a semaphore timeout.
                dsDane = PobierzDataSet( p_sqlPolaczenie, strKomenda, false, false );
            }
            catch( Exception ex )
            {
                throw ex;
            }
            return dsDane;
        }
        public static DataSet ListaOperatorow( SqlPolaczenie p_sqlPolaczenie )
        {
            string strKomenda = "SELECT OPR_ID, OPR_Telefon FROM OPR_Operatorzy with (NOLOCK)";
            return PobierzDataSet( p_sqlPolaczenie, strKomenda );
        }

        /// <summary>
        /// Pobiera szegoly konfiguracyjne parametrow z bazy danych
        /// </summary>
        /// <param name="p_sqlPolaczenie">Polaczenie SQL</param>
        /// <returns></returns>
        public static DataSet fnPAR_OdczytajParametry(SqlPolaczenie p_sqlPolaczenie)
        {
            // The station id is looked up in the same batch from the configured number rather than
            // taken from _STAID; top 1 picks one row if numbers repeat.
            string strKomenda = string.Format(@"
declare @STA_ID int
select top 1 @STA_ID = STA_ID from STA_Stanowiska with (nolock) where STA_Nr = {0}
select * from fnPAR_OdczytajParametry(@STA_ID)
", KonfiguracjaPolaczenia.NrStanowiska );

            return PobierzDataSet( p_sqlPolaczenie, strKomenda );
        }

        /// <summary>
        /// Wysyla wiadomosc do operatora
        /// </summary>
        /// <param name="p_sqlPolaczenie">Polaczenie SQL</param>
        /// <param name="p_strTresc">Tresc wiadomosci</param>
        /// <param name="p_iOPR_ID">Numer operatora</param>
        /// <returns></returns>
        public static long spWIA_WyslijWiadomosc( SqlPolaczenie p_sqlPolaczenie, string p_strTresc, int p_iOPR_ID )
        {
            // Message lifetime comes from the KDS.Notify.ExpSecs semaphore value and defaults to
            // 900 s. Start and expiry times are based on the estimated server time, and the text
            // goes in an N'...' literal after quote doubling. Returns Wynik, or 0 when there is no
            // row.
            DateTime datTeraz = CzasSQL( p_sqlPolaczenie );
            int iSekundy = 900;
            if( Semafory._WartoscSemafora( "KDS.Notify.ExpSecs" ).Length > 0 )
            {
                // A failed parse sets iSekundy to 0, which the check below turns back into 900;
                // any value under 15, e.g. 10, also becomes 900.
                Int32.TryParse( Semafory._WartoscSemafora( "KDS.Notify.ExpSecs" ), out iSekundy );
            }
            if( iSekundy < 15 ) 
                iSekundy = 900;

            string strKomenda = "declare @iWynik int " +
                "exec @iWynik = spWIA_WyslijWiadomosc N'" + Str(p_strTresc)+"', " + 
                p_iOPR_ID.ToString() + ", " +
                "0, 0, 0, '"+ DataCzas(datTeraz.AddSeconds(iSekundy)) + "', '"+ DataCzas(datTeraz) + "', 0, 0 " + 
                " Select @iWynik as Wynik ";

            DataSet dsDane = PobierzDataSet( p_sqlPolaczenie, strKomenda, false, false );
            if( dsDane != null && dsDane.Tables.Count > 0 && dsDane.Tables[0].Rows.Count > 0 )
            {
                return Convert.ToInt64( dsDane.Tables[0].Rows[0]["wynik"] );
            }
            return 0;
        }
    }
}
