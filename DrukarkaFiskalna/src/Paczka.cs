/*
 * Builds the request bodies for the virtual fiscal register. Paczka is filled from a RozkazDF: its
 * lines become positions and its header fields are copied across. PaczkaRD carries only a report
 * date.
 */
using System.Collections.Generic;

namespace DrukarkaFiskalna
{
    /// <summary>
    /// Treść JSON paragonu wysyłanego do wirtualnej kasy fiskalnej (POST /print): pozycje
    /// (Linijka), suma, zapłata i dane dokumentu.
    /// </summary>
    public class Paczka
    {
        private List<Linijka> m_positions = new List<Linijka>();
        private decimal m_total;
        private decimal m_paid;
        private string m_paymentType = string.Empty;
        private string m_cashier = string.Empty;
        private string m_documentNumber = string.Empty;
        private string m_buyerNIP = string.Empty;

        public Paczka() { }

        /// <summary>
        /// Each line becomes a Linijka and its Wartosc is added to total, so lines of 12.50 and
        /// 7.50 give a total of 20.00. An empty command gives no positions and a total of 0. paid
        /// is KwotaZaplacona unchanged and may differ from total.
        /// </summary>
        public Paczka(RozkazDF R)
        {
            foreach (RozkazDFLinijka L in R.Linijki)
            {
                m_positions.Add(new Linijka(L));
                m_total += L.Wartosc;
            }
            m_paid = R.KwotaZaplacona;
            m_paymentType = R.FormaPlatnosci;
            m_cashier = R.Operator;
            m_documentNumber = R.NumerRachunku;
            m_buyerNIP = R.NIP;
        }

        /// <summary>
        /// Replacing the list does not recompute total, so the caller must keep the two in step.
        /// </summary>
        public List<Linijka> positions
        {
            get { return m_positions; }
            set { m_positions = value; }
        }

        public decimal total
        {
            get { return m_total; }
            set { m_total = value; }
        }

        public decimal paid
        {
            get { return m_paid; }
            set { m_paid = value; }
        }

        public string paymentType
        {
            get { return m_paymentType; }
            set { m_paymentType = value; }
        }

        public string cashier
        {
            get { return m_cashier; }
            set { m_cashier = value; }
        }

        public string documentNumber
        {
            get { return m_documentNumber; }
            set { m_documentNumber = value; }
        }

        public string buyerNIP
        {
            get { return m_buyerNIP; }
            set { m_buyerNIP = value; }
        }
    }

    /// <summary>
    /// Treść JSON zlecenia raportu dobowego (POST /createDailyReport).
    /// </summary>
    public class PaczkaRD
    {
        /// <summary>
        /// Set once at creation from the local clock as yyyy-MM-dd, so an object built before
        /// midnight still sends the earlier day.
        /// </summary>
        private string m_date = System.DateTime.Today.ToString("yyyy-MM-dd");

        public string date
        {
            get { return m_date; }
            set { m_date = value; }
        }
    }
}
