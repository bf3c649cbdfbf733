/*
 * Runs the ISAK stored procedures on the central SQL connection and returns their results as
 * DataSets, sharing one static login token among them. Every procedure except spLogin first calls
 * PodajToken, which reuses the cached token or logs the terminal in through spLogin, and then
 * places that token in the exec text with the arguments. After a call the result tables are
 * renamed INI, ORG, UZY, SPU, SKW and optionally RAN and RAL, the names ISAKNewRezultat looks them
 * up by. AktualizujToken then moves the token's expiry forward using the INI row.
 */
#region using
using System;
using Newtonsoft.Json;
using System.Data;
using System.Windows.Forms;
using Narzedzia;
using System.Security.Cryptography;
using ObiektyJson;
using SQLDostep;
#endregion

namespace RalvoLia.S4HISAK
{
    /// <summary>
    /// Klasa obsługuje komunikację SQL _S4HISAK_
    /// </summary>
    public class ISAKNewKomunikacjaSQL
    {
        /// <summary>
        /// Zwraca token (obecny lub nowy)
        /// </summary>
        /// <param name="p_bWymusOdnowienie">Czy wymusić nowy token?</param>
        /// <returns>token</returns>
        private static string PodajToken(bool p_bWymusOdnowienie)
        {
            // The terminal id and password are read from Parametry on every call, but they are
            // used only when a login is needed.
            string Token = string.Empty;
            int TeminalID = Parametry.ISAKIDStanowiska;
            string Has_Password = Parametry.ISAKHaslo;

            // The cached token is reused only when it still reports itself valid and no renewal
            // was forced; otherwise the terminal logs in again.
            if (m_Token.IsTokenOK && p_bWymusOdnowienie == false)
            {
                Token = m_Token.TOKEN;
            }
            else
            {
                // The password is hashed with HashHasla before it goes to spLogin, so only the
                // hashed value appears in the command text.
                ObiektyJson.HashHasla sh = new ObiektyJson.HashHasla();
                string strHaslo = sh.Zahashowane(Has_Password);

                DataSet ds = ISAKNewKomunikacjaSQL.spLogin(TeminalID, strHaslo);
                // Login must return exactly one table with exactly one row; no result, extra
                // tables or extra rows raise the authorization error and leave m_Token unchanged.
                if (ds != null && ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
                {
                    DataRow Wiersz = ds.Tables[0].Rows[0];
                    m_Token.PobierzZDatarow(Wiersz);
                }
                else
                    throw new Exception(
                        Napisy.Napis("Nieudana komunikacja autoryzacji")
                        );

                // The token is checked again after loading, because a single login row can still
                // carry a token that IsTokenOK rejects.
                if (m_Token.IsTokenOK)
                {
                        Token = m_Token.TOKEN;
                }
                else
                    throw new Exception(
                        Napisy.Napis("Uzyskano nieprawidłowy token")
                        );


            }

            return Token;
        }

        /// <summary>
        /// Uaktualnia informację o tokenie
        /// </summary>
        /// <param name="p_ds">DataSet wynikowy</param>
        private static void AktualizujToken(DataSet p_ds)
        {
            // Reads the first row of the first table, which the callers have renamed INI, so a
            // result whose first table has no rows throws here. An empty TOK_ID leaves the cached
            // token and its expiry unchanged.
            string strToken = p_ds.Tables[0].Rows[0]["TOK_ID"].ToString();
            if (strToken.Length > 0)
            {
                // TOK_Exp counts seconds from now: with TOK_Exp = 900 the token stays valid until
                // 15 minutes after this line runs, so regular calls keep postponing the next
                // login.
                int iExp = Convert.ToInt32(p_ds.Tables[0].Rows[0]["TOK_Exp"]);

                m_Token.TOKEN = strToken;
                m_Token.WaznyDo = DateTime.Now.AddSeconds(iExp);
            }

        }

        #region Funkcje
        /// <summary>
        /// Pobiera informację o wszystkich organizacjach i użytkownikach
        /// </summary>
        public static DataSet spCzytajKarte(string p_UZY_Karta)
        {
            // Passing false reuses a still valid token, so a login happens only when the cache
            // holds none or it has expired.
            string strToken = PodajToken(false);
            DataSet dSet = new DataSet();

            // Placeholder {0} takes the token, and each argument passes through SqlKonw before it
            // is formatted into the exec text.
            string strKomenda = "exec spCzytajKarte '{0}',{1},'{2}','{3}'";
            // {1} - TypNr
            // {2} - Parametr
            // {3} - _UZY_Karta_

            strKomenda = string.Format(strKomenda,
                SqlKonw.Str(strToken),
                0,
                string.Empty,
                SqlKonw.Str(p_UZY_Karta)
            );

            try
            {
                dSet = SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, strKomenda, true, false);
                // Tables are renamed by position so that ISAKNewRezultat can find them by name.
                // The first five must be present, because indexing a missing table throws, and RAN
                // and RAL are named only when more than five result sets came back.
                dSet.Tables[0].TableName = "INI";
                dSet.Tables[1].TableName = "ORG";
                dSet.Tables[2].TableName = "UZY";
                dSet.Tables[3].TableName = "SPU";
                dSet.Tables[4].TableName = "SKW";
                if (dSet.Tables.Count > 5)
                {
                    dSet.Tables[5].TableName = "RAN";
                    dSet.Tables[6].TableName = "RAL";
                }

                // Only a call that returned and renamed its tables refreshes the token; an
                // exception in any step above skips the refresh.
                AktualizujToken(dSet);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dSet;
        }


        /// <summary>
        /// Przekazuje komplet transakcji (rachunki, sprzedaż towarów i wpłaty od klientów) przez stanowisko.
        /// APK-137
        /// </summary>
        /// <param name="p_strKarta">numer karty</param>
        /// <param name="p_UZY">lista użytkowników obecnych w transakcji - string json</param>
        /// <param name="p_RAN">rachunki</param>
        /// <param name="p_RAL">rachunki - linie</param>
        /// <param name="p_RXS">rachunkiXsprzedaz - potencjalnie puste</param>
        /// <returns>DataSet</returns>
        internal static DataSet spZapiszTransakcje(string p_strKarta, string p_UZY, string p_RAN, string p_RAL, string p_RXS)
        {
            string strToken = PodajToken(false);
            DataSet dSet = new DataSet();

            // Every string argument is placed between single quotes, while TypNr goes in unquoted
            // as 0 and Parametr as an empty quoted value, the same pair the other procedures send.
            string strKomenda = "exec spZapiszTransakcje '{0}',{1},'{2}','{3}','{4}','{5}','{6}', '{7}'";
            // {0} - token 
            // {1} - TypNr
            // {2} - Parametr
            // {3} - karta
            // {4} - UZY
            // {5} - RAN
            // {6} - RAL
            // {7} - RXS

            strKomenda = string.Format(strKomenda,
                SqlKonw.Str(strToken),
                0,
                string.Empty,
                SqlKonw.Str(p_strKarta),
                SqlKonw.Str(p_UZY),
                SqlKonw.Str(p_RAN),
                SqlKonw.Str(p_RAL),
                SqlKonw.Str(p_RXS)
            );

            try
            {
                dSet = SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, strKomenda, true, false);
                // The renaming matches spCzytajKarte, so the same ISAKNewRezultat parser reads the
                // result of a saved transaction, including the RAN row with its id.
                dSet.Tables[0].TableName = "INI";
                dSet.Tables[1].TableName = "ORG";
                dSet.Tables[2].TableName = "UZY";
                dSet.Tables[3].TableName = "SPU";
                dSet.Tables[4].TableName = "SKW";
                if (dSet.Tables.Count > 5)
                {
                    dSet.Tables[5].TableName = "RAN";
                    dSet.Tables[6].TableName = "RAL";

                }

                AktualizujToken(dSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dSet;
        }

        /// <summary>
        /// Zwraca dane o terminalu - ISAKID, dane wymagane przez integrator
        /// </summary>
        public static DataSet spLogin(int p_TER_ID, string p_TER_Haslo)
        {
            DataSet dSet = new DataSet();
            // spLogin takes no token, which lets PodajToken call it while the cache is empty. The
            // terminal id is quoted in the command text and the two trailing literals are always
            // the same.
            string strKomenda = "exec spLogin '{0}','{1}', 2, 0";

            strKomenda = string.Format(strKomenda,
                SqlKonw.Int(p_TER_ID),
                SqlKonw.Str(p_TER_Haslo)
            );
            try
            {
                // The result tables keep their default names here, because PodajToken reads them
                // by index and fills m_Token from the login row instead of through
                // AktualizujToken.
                dSet = SQLDostep.SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, strKomenda, true, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dSet;
        }

        /// <summary>
        /// Anulowanie zatwierdzonej opłaty.
        /// </summary>
        /// <returns>1 = sukces</returns>
        internal static DataSet spAnulujTransakcje(long p_lIDTransakcji)
        {
            string strToken = PodajToken(false);
            DataSet dSet = new DataSet();

            // The transaction id goes in unquoted as {3}, formatted through SqlKonw.Lon rather
            // than SqlKonw.Str.
            string strKomenda = "exec spAnulujTransakcje '{0}',{1},'{2}',{3}";
            // {1} - TypNr
            // {2} - Parametr
            // {3} - RAN_ID_
            strKomenda = string.Format(strKomenda,
                SqlKonw.Str(strToken),
                0,
                string.Empty,
                SqlKonw.Lon(p_lIDTransakcji)
            );

            try
            {
                dSet = SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, strKomenda, true, false);
                dSet.Tables[0].TableName = "INI";
                dSet.Tables[1].TableName = "ORG";
                dSet.Tables[2].TableName = "UZY";
                dSet.Tables[3].TableName = "SPU";
                dSet.Tables[4].TableName = "SKW";
                if (dSet.Tables.Count > 5)
                {
                    dSet.Tables[5].TableName = "RAN";
                    dSet.Tables[6].TableName = "RAL";
                }

                AktualizujToken(dSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dSet;
        }

        /// <summary>
        /// Zatwierdzenie sprzedaży zapisanej w trybie bezpośrednim. 
        /// Sprzedaż staje się rachunkiem, a zarezerwowane świadczenia na koncie klienta zostają sprzedane.
        /// Po wykonaniu tej funkcji poszczególne pozycje rachunku zostają włączone do sprawozdania.
        /// </summary>
        /// <param name="p_lIDTransakcji">Identyfikator operacji na świadczeniach.</param>
        /// <returns></returns>
        internal static DataSet spZatwierdzTransakcje(long p_lIDTransakcji)
        {
            string strToken = PodajToken(false);
            DataSet dSet = new DataSet();

            // Built exactly like spAnulujTransakcje except for the procedure name, so the same
            // transaction id is either confirmed here or cancelled there.
            string strKomenda = "exec spZatwierdzTransakcje '{0}',{1},'{2}',{3}";
            // {1} - TypNr
            // {2} - Parametr
            // {3} - RAN_ID_

            strKomenda = string.Format(strKomenda,
                SqlKonw.Str(strToken),
                0,
                string.Empty,
                SqlKonw.Lon(p_lIDTransakcji)
            );

            try
            {
                dSet = SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, strKomenda, true, false);
                dSet.Tables[0].TableName = "INI";
                dSet.Tables[1].TableName = "ORG";
                dSet.Tables[2].TableName = "UZY";
                dSet.Tables[3].TableName = "SPU";
                dSet.Tables[4].TableName = "SKW";
                if (dSet.Tables.Count > 5)
                {
                    dSet.Tables[5].TableName = "RAN";
                    dSet.Tables[6].TableName = "RAL";
                }

                AktualizujToken(dSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dSet;
        }
        #endregion

        #region Pola
        /// <summary>
        /// One token is shared by every call in the process, and PodajToken and AktualizujToken are
        /// the only methods that write to it.
        /// </summary>
        static ObiektyJson.Token m_Token = new Token();
        /// <summary>
        /// This field is public and starts as null, and nothing in this class assigns it, so a
        /// caller must set it before any procedure runs.
        /// </summary>
        public static Narzedzia.SqlPolaczenie m_sqlPolaczenieZCentrala = null;
        #endregion

        #region Konstruktor
        #endregion
    }
}
