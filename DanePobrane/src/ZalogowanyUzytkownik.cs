/*
 * Holds the logged-in user's identity, language, permissions and per-user data sets in static
 * members shared by the whole process. Two setters have side effects: setting IDPracownika copies
 * the id into Parametry.IDOperatora, and setting JezykNazwa can switch the interface language. The
 * customer list lives in a shared buffer that WpiszListeKontrahentowDlaOperatora replaces with a
 * filtered query and DopiszKontrahentaDoListyKontrahentowDlaOperatora merges one customer's rows
 * into, so the buffer must be filled before merging. ListaKontrahentowDlaOperatora, and the group
 * list unless a semaphore is set, run a new query on every read.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Narzedzia;
using DevExpress.XtraEditors.DXErrorProvider;


using System.Data;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DanePobrane
{
    public static class ZalogowanyUzytkownik
    {

        private static int m_iIDPracownika = 0;
        static string m_Telefon = string.Empty;
        public static string Telefon
        {
            get { return m_Telefon; }
            set { m_Telefon = value; }
        }
        static string m_Email = string.Empty;
        public static string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }
        /// <summary>
        /// Set the id through this property rather than the field, since only the setter keeps
        /// Parametry.IDOperatora in step.
        /// </summary>
        public static int IDPracownika
        {
            get { return m_iIDPracownika; }
            set 
            { 
                m_iIDPracownika = value;
                Parametry.IDOperatora = m_iIDPracownika;
            }
        }



        private static string m_strNazwisko = "";
        public static string Nazwisko
        {
            get { return m_strNazwisko; }
            set { m_strNazwisko = value; }
        }
        private static string m_strImie = "";

        public static string Imie
        {
            get { return m_strImie; }
            set { m_strImie = value; }
        }

        private static string m_strJezykNazwa = "";
        public static string JezykNazwa
        {
            get { return ZalogowanyUzytkownik.m_strJezykNazwa; }
            set 
            { 
                m_strJezykNazwa = value;
                // The name is always stored; Napisy._Jezyk changes only when the semaphore reads
                // "1", and is not reset here when it does not.
                if (Semafory._WartoscSemafora("OPRJEZCHANGE") == "1") // jeżeli uzytkowinik chce stosowac swój jezyk, a nie firmowy
                {
                     Napisy._Jezyk = m_strJezykNazwa;
                }
            }
        }
        private static int m_iJezykaID = 0;
        public static int JezykaID
        {
            get { return m_iJezykaID; }
            set { m_iJezykaID = value; }
        }

        private static int m_iOPR_OPGID = 0;

        public static int OPR_OPGID
        {
            get { return m_iOPR_OPGID; }
            set { m_iOPR_OPGID = value; }
        }




        private static ListaUprawnien m_ListaUprawnien = new ListaUprawnien();
        public static ListaUprawnien ListaUprawnien
        {
            get { return m_ListaUprawnien; }
            set { m_ListaUprawnien = value; }
        }

        private static System.Data.DataSet m_dsListaMagazynowDlaOperatora = new System.Data.DataSet();
        public static System.Data.DataSet ListaMagazynowDlaOperatora
        {
            get { return m_dsListaMagazynowDlaOperatora; }
            set { m_dsListaMagazynowDlaOperatora = value; }
        }
        private static System.Data.DataSet m_dsListaStanowiskSprzedazyDlaOperatora = new System.Data.DataSet();
        public static System.Data.DataSet ListaStanowiskSprzedazyDlaOperatora
        {
            get { return m_dsListaStanowiskSprzedazyDlaOperatora; }
            set { m_dsListaStanowiskSprzedazyDlaOperatora = value; }
        }
        /// <summary>
        /// Returns false on any exception during the merge, such as a buffer that was never filled
        /// or a query result without a table; it returns true otherwise, even when the query
        /// brought back no rows.
        /// </summary>
        public static bool DopiszKontrahentaDoListyKontrahentowDlaOperatora(int KONID)
        {
            // Works on the operator's stored list in the shared buffer, the one filled by
            // WpiszListeKontrahentowDlaOperatora.
            System.Data.DataSet dsListaKontrahentowDlaOperatora = SQLDostep.Bufor.KON_Kontrahenci_Dla_Operatora;
            System.Data.DataRow[] drWybrany;
            System.Data.DataSet dsTmp = null;

            // Both branches ask only for the given customer for the current operator, each on a
            // new connection; the large-database flag picks the filtered query with an empty
            // filter over the direct call to the SQL function.
            if (Parametry.CzyDuzaBazaKlientow==true)
            {
                dsTmp = SQLDostep.SqlKomendy.ListaKontrahentowDlaOperatoraZFiltrowaniem(new SqlPolaczenie(),
                                                             ZalogowanyUzytkownik.IDPracownika,
                                                             string.Empty, 
                                                             KONID);
            }
            else
            {
                dsTmp = SQLDostep.SqlExec.PobierzDataSet(new SqlPolaczenie(), "select * from dbo.fnKON_ListaKontrahentowDlaOperatora('',"
                                                                                    + SqlKonw.Int(KONID) + ",0,0," + SqlKonw.Int(IDPracownika) + ")");
            }

            try
            {

                 foreach (System.Data.DataRow drKON in dsTmp.Tables[0].Rows)
                 {
                     // Rows are matched by KON_ID. Exactly one match is overwritten column by
                     // column by position, so both sets must share the same column order; no
                     // match, or more than one, appends the row. For example, with KONID 42 listed
                     // once its row is refreshed, and if absent it is added.
                     drWybrany = dsListaKontrahentowDlaOperatora.Tables[0].Select(string.Format("KON_ID = {0} ", drKON["KON_ID"].ToString())
                                                                                  , string.Empty);
                     if (drWybrany.Length==1)
                     {

                         for (int i = 0; i < drKON.ItemArray.Length; i++)
                         {
                            drWybrany[0][i] = drKON[i];
                         }
                     }
                     else
                     {
                        dsListaKontrahentowDlaOperatora.Tables[0].Rows.Add(drKON.ItemArray);
                     }
                 }


                 dsTmp.Dispose();
                 dsTmp = null;

                 // Marks the merged and added rows as unchanged, so the buffer shows no pending
                 // edits afterwards.
                 dsListaKontrahentowDlaOperatora.Tables[0].AcceptChanges();

            }
            catch (Exception)
            {
                return false;
            }

            return true;


        }
        public static void WpiszListeKontrahentowDlaOperatora(String p_strFiltr, int p_iKONID)
        {
            // Replaces the whole buffer, dropping any rows merged in earlier by
            // DopiszKontrahentaDoListyKontrahentowDlaOperatora.
            SQLDostep.Bufor.KON_Kontrahenci_Dla_Operatora = SQLDostep.SqlKomendy.ListaKontrahentowDlaOperatoraZFiltrowaniem(new SqlPolaczenie(),
                                                         ZalogowanyUzytkownik.IDPracownika,
                                                         p_strFiltr, p_iKONID);

            
        }

        /// <summary>
        /// Not cached: every read runs the query again on a new connection, so each access costs a
        /// database round trip.
        /// </summary>
        public static System.Data.DataSet ListaKontrahentowDlaOperatora
        {
            
            get
            {

                return SQLDostep.SqlKomendy.ListaKontrahentowDlaOperatora(new SqlPolaczenie(),
                                                             ZalogowanyUzytkownik.IDPracownika);


            }

        }

        private static System.Data.DataSet m_dsListaGrupKontrahentowDlaOperatora = new System.Data.DataSet();
        public static System.Data.DataSet ListaGrupKontrahentowDlaOperatora
        {
            get
            {
                // With the OLDKOG4OPR semaphore at "1" the value last assigned through the setter
                // is returned, an empty DataSet if it was never set; otherwise a fresh query runs
                // on each read and the stored value is ignored.
                if (Narzedzia.Semafory._WartoscSemafora("OLDKOG4OPR") == "1")
                {
                    return m_dsListaGrupKontrahentowDlaOperatora;
                }
                else
                {
                    return SQLDostep.SqlKomendy.ListaGrupKontrahentowDlaOperatora(new SqlPolaczenie(),
                                                             ZalogowanyUzytkownik.IDPracownika);
                }
            }
            set
            {
                m_dsListaGrupKontrahentowDlaOperatora = value;
            }
        }
    }
}
