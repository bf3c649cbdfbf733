/*
 * Loads the single row of application parameters from the database and exposes it through
 * properties. Get returns a shared instance created on first use, but the public constructor lets
 * any caller read a fresh copy. If the query does not return exactly one table with exactly one
 * row, every value keeps its default of zero or an empty string. Two SMS API values can be
 * overridden when they are read, by switches from Semafory.
 */
using System.Data;
using Narzedzia;

namespace Aplikacja
{
    public class Parametry
    {
        protected static Parametry m_Parametry;
        public static Parametry Get()
        {
            if (m_Parametry == null)
            {
                m_Parametry = new Parametry();
            }
            return m_Parametry;
        }

        private byte m_byPAR_MPKID;
        private string m_strPAR_PolaczenieModemu = string.Empty;
        private int m_iPAR_RodzajSystemuSMS;
        private string m_strPAR_SMSAPINazwaKlienta = string.Empty;
        private string m_strPAR_SMSAPIHaslo = string.Empty;
        private string m_strPAR_SMSAPITelefonZwrotny = string.Empty;
        private int m_iPAR_RodzajPrzywolywaczaKelnerow;
        private string m_strPAR_PolaczeniePrzywolywaczaKelnerow = string.Empty ;

        public Parametry()
        {
            // Each construction runs the query on a new SqlPolaczenie.
            DataSet ds = SqlKomendy.fnPAR_OdczytajParametry(new SqlPolaczenie());
            // Zero rows or more than one row are handled the same way as a failed query.
            if (ds != null &&
                ds.Tables.Count == 1 &&
                ds.Tables[0].Rows.Count == 1)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Each column goes through a WalkaZNullami conversion that matches the field type.
                MPKID = WalkaZNullami.Byte2Byte(dr["PAR_MPKID"]);
                PolaczenieModemu = WalkaZNullami.String2String(dr["PAR_PolaczenieModemu"]);
                RodzajSystemuSMS = WalkaZNullami.Int2Int(dr["PAR_RodzajSystemuSMS"]);
                SMSAPINazwaKlienta = WalkaZNullami.String2String(dr["PAR_SMSAPINazwaKlienta"]);
                SMSAPIHaslo = WalkaZNullami.String2String(dr["PAR_SMSAPIHaslo"]);
                SMSAPITelefonZwrotny = WalkaZNullami.String2String(dr["PAR_SMSAPITelefonZwrotny"]);
                RodzajPrzywolywaczaKelnerow = WalkaZNullami.Int2Int(dr["PAR_RodzajPrzywolywaczaKelnerow"]);
                PolaczeniePrzywolywaczaKelnerow = WalkaZNullami.String2String(dr["PAR_PolaczeniePrzywolywaczaKelnerow"]);
            }
        }
        public byte MPKID
        {
            get { return m_byPAR_MPKID; }
            set { m_byPAR_MPKID = value; }
        }

        public string PolaczenieModemu
        {
            get { return m_strPAR_PolaczenieModemu; }
            set { m_strPAR_PolaczenieModemu = value; }
        }

        public int RodzajSystemuSMS
        {
            get { return m_iPAR_RodzajSystemuSMS; }
            set { m_iPAR_RodzajSystemuSMS = value; }
        }

        public string SMSAPINazwaKlienta
        {
            get 
            { 
                // A non-empty "SMSAPIFrom" switch replaces the stored value and is copied into the
                // field, so a value set through the setter is overwritten again on the next read
                // while the switch stays set.
                if(Semafory._WartoscSemafora("SMSAPIFrom").Length > 0)
                {
                    m_strPAR_SMSAPINazwaKlienta = Semafory._WartoscSemafora("SMSAPIFrom");
                }
                return m_strPAR_SMSAPINazwaKlienta; 
            }
            set { m_strPAR_SMSAPINazwaKlienta = value; }
        }

        public string SMSAPIHaslo
        {
            get 
            {
                // Same override rule, using the "SMSAPIToken" switch.
                if (Semafory._WartoscSemafora("SMSAPIToken").Length > 0)
                {
                    m_strPAR_SMSAPIHaslo = Semafory._WartoscSemafora("SMSAPIToken");
                }
                return m_strPAR_SMSAPIHaslo; 
            }
            set { m_strPAR_SMSAPIHaslo = value; }
        }

        public string SMSAPITelefonZwrotny
        {
            get { return m_strPAR_SMSAPITelefonZwrotny; }
            set { m_strPAR_SMSAPITelefonZwrotny = value; }
        }

        /// <summary>
        /// Pager.Czytaj reads incoming pager data only when this is 2.
        /// </summary>
        public int RodzajPrzywolywaczaKelnerow
        {
            get { return m_iPAR_RodzajPrzywolywaczaKelnerow; }
            set { m_iPAR_RodzajPrzywolywaczaKelnerow = value; }
        }

        /// <summary>
        /// Port description parsed by Pager.UstawPortRS, for example "COM3,9600,8,N,1".
        /// </summary>
        public string PolaczeniePrzywolywaczaKelnerow
        {
            get { return m_strPAR_PolaczeniePrzywolywaczaKelnerow; }
            set { m_strPAR_PolaczeniePrzywolywaczaKelnerow = value; }
        }

    }
}
