/*
 * Sends card-system calls to either an SQL interface or a web API, chosen once by the constructor
 * flag. These calls read a card, save, confirm and cancel a transaction, and fetch reports. In SQL
 * mode the constructor fills the static connection held by ISAKNewKomunikacjaSQL from parameters,
 * so it must run before any SQL call, and all instances share that connection. Each transaction or
 * card call wraps the returned DataSet in ISAKNewRezultat. Confirm and cancel return only its
 * error code. Both report calls use the web API whatever the flag says.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using Narzedzia;

namespace RalvoLia.S4HISAK
{
    public class ISAKNewKomunikacja
    {
        /// <summary>
        /// True selects the SQL interface, false the web API; it is set only in the constructor.
        /// </summary>
        bool m_bInterfaceSQL; //oddzielny interfejs SQL lub webAPI

        public ISAKNewKomunikacja(bool p_bInterfaceSQL)
        {
            m_bInterfaceSQL = p_bInterfaceSQL;

            if (m_bInterfaceSQL)
            {
                string strAdresSerweraISAK = Narzedzia.Parametry.ISAKADRESSerwera;
                string strAdresSerwera = String.Empty;
                string strBazaSerwera = String.Empty;

                // Rejects an address with no dot or ending in a dot: "srv.db" passes, while "srv"
                // and "srv." throw.
                if (!strAdresSerweraISAK.Contains(".") || strAdresSerweraISAK.LastIndexOf('.') + 1 == strAdresSerweraISAK.Length)
                {
                    throw new Exception(Napisy.Napis("Parametr Adres Serwera ISAK powinien być postaci serwer.bazadanych"));
                }

                // Splits at the last dot, so "host.domain.Baza" gives server "host.domain" and
                // database "Baza"; the server part may contain dots but the database part cannot.
                strAdresSerwera = strAdresSerweraISAK.Substring(0, strAdresSerweraISAK.LastIndexOf('.'));
                strBazaSerwera = strAdresSerweraISAK.Substring(strAdresSerweraISAK.LastIndexOf('.') + 1);

                // The connection is static, so creating another SQL-mode instance replaces it for
                // every instance.
                ISAKNewKomunikacjaSQL.m_sqlPolaczenieZCentrala = new SqlPolaczenie();
                ISAKNewKomunikacjaSQL.m_sqlPolaczenieZCentrala.mSerwer = strAdresSerwera;
                ISAKNewKomunikacjaSQL.m_sqlPolaczenieZCentrala.mUzytkownik = Narzedzia.Parametry.ISAKLogin;
                ISAKNewKomunikacjaSQL.m_sqlPolaczenieZCentrala.mHaslo = Narzedzia.Parametry.ISAKHaslo;
                ISAKNewKomunikacjaSQL.m_sqlPolaczenieZCentrala.mBazaDanych = strBazaSerwera;
            }
        }

        /// <summary>
        /// Builds an empty DataSet with typed tables INI, ORG, UZY, SPU and SKW; AcceptChanges
        /// leaves it with no pending row changes.
        /// </summary>
        DataSet _PodajPustyDataSet()
        {
            DataSet dsRezultat = new DataSet();

            DataTable tableINI = new DataTable("INI");
            tableINI.Columns.Add("Ver", System.Type.GetType("System.String"));
            tableINI.Columns.Add("Info", System.Type.GetType("System.String"));
            tableINI.Columns.Add("ErrorCode", System.Type.GetType("System.Int32"));
            tableINI.Columns.Add("TOK_ID", System.Type.GetType("System.String"));
            tableINI.Columns.Add("TOK_Exp", System.Type.GetType("System.Int32"));
            dsRezultat.Tables.Add(tableINI);

            DataTable tableORG = new DataTable("ORG");
            tableORG.Columns.Add("SYS_ID", System.Type.GetType("System.Int32"));
            tableORG.Columns.Add("SYS_CzyUdostepniacUZY", System.Type.GetType("System.Boolean"));
            tableORG.Columns.Add("SYS_CzySaldaPunktowe", System.Type.GetType("System.Boolean"));
            tableORG.Columns.Add("SYS_CzySaldaKwotowe", System.Type.GetType("System.Boolean"));
            tableORG.Columns.Add("LOK_UmowaWaznaDoDnia", System.Type.GetType("System.DateTime"));
            tableORG.Columns.Add("LOK_Aktywny", System.Type.GetType("System.Boolean"));
            tableORG.Columns.Add("TER_Aktywny", System.Type.GetType("System.Boolean"));
            dsRezultat.Tables.Add(tableORG);

            DataTable tableUZY = new DataTable("UZY");
            tableUZY.Columns.Add("UZY_ID", System.Type.GetType("System.Int32"));
            tableUZY.Columns.Add("UZY_Kod", System.Type.GetType("System.String"));
            tableUZY.Columns.Add("UZY_Karta", System.Type.GetType("System.String"));
            tableUZY.Columns.Add("UZY_CzyUsuniety", System.Type.GetType("System.Boolean"));
            tableUZY.Columns.Add("UZY_CzyZablokowany", System.Type.GetType("System.Boolean"));
            tableUZY.Columns.Add("UZY_CzyAktywny", System.Type.GetType("System.Boolean"));
            tableUZY.Columns.Add("UZY_DataWaznosciOd", System.Type.GetType("System.DateTime"));
            tableUZY.Columns.Add("UZY_DataWaznosciDo", System.Type.GetType("System.DateTime"));
            dsRezultat.Tables.Add(tableUZY);

            DataTable tableSPU = new DataTable("SPU");
            tableSPU.Columns.Add("SPU_Saldo", System.Type.GetType("System.Decimal"));
            dsRezultat.Tables.Add(tableSPU);

            DataTable tableSKW = new DataTable("SKW");
            tableSKW.Columns.Add("SKW_ID", System.Type.GetType("System.Int32"));
            tableSKW.Columns.Add("SKW_ARTSymbol", System.Type.GetType("System.String"));
            tableSKW.Columns.Add("SKW_KATSymbol", System.Type.GetType("System.String"));
            tableSKW.Columns.Add("SKW_Cena", System.Type.GetType("System.Decimal"));
            tableSKW.Columns.Add("SKW_Saldo", System.Type.GetType("System.Decimal"));
            dsRezultat.Tables.Add(tableSKW);

            dsRezultat.AcceptChanges();

            return dsRezultat;
        }

        /// <summary>
        /// An empty card number skips both interfaces and returns null; a null string throws when
        /// Length is read.
        /// </summary>
        public ISAKNewRezultat _CzytajKarteISAK(string p_strKarta)
        {
            ISAKNewRezultat isakRezultat = null;

            if (p_strKarta.Length > 0)
            {
                try
                {
                    DataSet dsRezultat;

                    if (m_bInterfaceSQL)
                        dsRezultat = ISAKNewKomunikacjaSQL.spCzytajKarte(p_strKarta);
                    else
                        dsRezultat = ISAKNewKomunikacjaWebAPI.spCzytajKarte(p_strKarta);

                    isakRezultat = new ISAKNewRezultat(dsRezultat);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return isakRezultat;
        }

        internal ISAKNewRezultat ZapiszTransakcje(DataSet p_dsDaneTransakcji, string p_strKarta)
        {
            ISAKNewRezultat isakRezultat = null;
            
            // Only a DataSet with exactly four tables is sent; any other input returns null
            // without a call. The SQL branch expects tables named UZY, RAN, RAL and RXS.
            if (p_dsDaneTransakcji != null &&
                p_dsDaneTransakcji.Tables.Count == 4)
            {
                try
                {
                    DataSet dsTemp;

                    if (m_bInterfaceSQL)
                    {
                        // UZY and RAN are flattened only when they hold exactly one row; with zero
                        // or several rows their parameter string stays empty.
                        string strUZYParams = String.Empty;

                        if (p_dsDaneTransakcji.Tables["UZY"].Rows.Count == 1)
                            foreach (DataColumn dataColumn in p_dsDaneTransakcji.Tables["UZY"].Columns)
                                strUZYParams += SqlKonw.Obj(p_dsDaneTransakcji.Tables["UZY"].Rows[0][dataColumn.ColumnName]) + DaneStale.Separator;

                        string strRANParams = String.Empty;

                        if (p_dsDaneTransakcji.Tables["RAN"].Rows.Count == 1)
                            foreach (DataColumn dataColumn in p_dsDaneTransakcji.Tables["RAN"].Columns)
                                strRANParams += SqlKonw.Obj(p_dsDaneTransakcji.Tables["RAN"].Rows[0][dataColumn.ColumnName]) + DaneStale.Separator;

                        string strRALParams = String.Empty;

                        // RAL rows are appended one after another in column order, with nothing
                        // between rows but the separator. Two rows of three columns give six
                        // values, so the receiver must know the column count to split rows.
                        foreach (DataRow dataRowRAL in p_dsDaneTransakcji.Tables["RAL"].Rows)
                            foreach (DataColumn dataColumnRAN in p_dsDaneTransakcji.Tables["RAL"].Columns)
                                strRALParams += SqlKonw.Obj(dataRowRAL[dataColumnRAN.ColumnName]) + DaneStale.Separator;

                        string strRXSParams = String.Empty;

                        // RXS is flattened the same way as RAL.
                        foreach (DataRow dataRowRXS in p_dsDaneTransakcji.Tables["RXS"].Rows)
                            foreach (DataColumn dataColumnRAN in p_dsDaneTransakcji.Tables["RXS"].Columns)
                                strRXSParams += SqlKonw.Obj(dataRowRXS[dataColumnRAN.ColumnName]) + DaneStale.Separator;

                        dsTemp = ISAKNewKomunikacjaSQL.spZapiszTransakcje(p_strKarta, strUZYParams, strRANParams, strRALParams, strRXSParams);
                    }
                    else
                        dsTemp = ISAKNewKomunikacjaWebAPI.spZapiszTransakcje(p_strKarta, p_dsDaneTransakcji);

                    isakRezultat = new ISAKNewRezultat(dsTemp);

                    if (isakRezultat != null)
                    {
                        int iErr = isakRezultat.ErrorCode;
                    }
                    else
                        throw new Exception(Narzedzia.Napisy.Napis("Brak komunikacji z ISAK"));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return isakRezultat;
        }

        internal int ZatwierdzTransakcje(Int64 p_lIDTransakcji)
        {
            int iRes = 0;
            ISAKNewRezultat isakRezultat = null;

            // An id of 0 or less skips the call and returns 0.
            if (p_lIDTransakcji > 0)
                try
                {
                    DataSet dsTemp;

                    if (m_bInterfaceSQL)
                        dsTemp = ISAKNewKomunikacjaSQL.spZatwierdzTransakcje(p_lIDTransakcji);
                    else
                        dsTemp = ISAKNewKomunikacjaWebAPI.spZatwierdzTransakcje(p_lIDTransakcji);

                    isakRezultat = new ISAKNewRezultat(dsTemp);

                    if (isakRezultat != null)
                        iRes = isakRezultat.ErrorCode;
                    else
                        throw new Exception(Narzedzia.Napisy.Napis("Brak komunikacji z ISAK"));
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            return iRes;
        }

        internal int AnulujTransakcje(Int64 p_lIDTransakcji)
        {
            int iRes = 0;
            ISAKNewRezultat isakRezultat = null;

            // An id of 0 or less skips the call and returns 0.
            if (p_lIDTransakcji > 0)
                try
                {
                    DataSet dsTemp;

                    if (m_bInterfaceSQL)
                        dsTemp = ISAKNewKomunikacjaSQL.spAnulujTransakcje(p_lIDTransakcji);
                    else
                        dsTemp = ISAKNewKomunikacjaWebAPI.spAnulujTransakcje(p_lIDTransakcji);

                    isakRezultat = new ISAKNewRezultat(dsTemp);
                    if (isakRezultat != null)
                        iRes = isakRezultat.ErrorCode;
                    else
                        throw new Exception(Narzedzia.Napisy.Napis("Brak komunikacji z ISAK"));
                }
                catch (Exception ex)
                {
                    // Rethrows a new exception carrying only the original message, so its type and
                    // inner details are dropped.
                    throw new Exception(ex.Message);
                }

            return iRes;
        }

        /// <summary>
        /// Always calls the web API, even when the SQL interface was chosen.
        /// </summary>
        internal DataSet _SummaryReport(DateTime p_dtStart, DateTime p_dtStop, string p_strKarta, bool p_bCzyFull)
        {
            DataSet dsRezultat;

            try
            {
                dsRezultat = ISAKNewKomunikacjaWebAPI._SummaryReport(p_dtStart, p_dtStop, p_strKarta, p_bCzyFull);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dsRezultat;
        }

        /// <summary>
        /// Always calls the web API, like _SummaryReport.
        /// </summary>
        internal DataSet _Report(DateTime p_dtStart, DateTime p_dtStop)
        {
            DataSet dsRezultat;

            try
            {
                dsRezultat = ISAKNewKomunikacjaWebAPI._Report(p_dtStart, p_dtStop);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dsRezultat;
        }
    }
}
