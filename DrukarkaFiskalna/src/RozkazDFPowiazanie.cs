/*
 * Carries three read-write values: DSLID as a long, KtoraCzesc as a byte and Ilosc as a decimal.
 */
namespace DrukarkaFiskalna
{
    public class RozkazDFPowiazanie
    {
        private long m_DSLID;
        private byte m_KtoraCzesc;
        private decimal m_Ilosc;
        /// <summary>
        /// The parameterless constructor leaves all three values at zero; the other sets them in
        /// one step from its arguments.
        /// </summary>
        public RozkazDFPowiazanie()
        {
        }
        public RozkazDFPowiazanie(long p_DSLID, byte p_KtoraCzesc, decimal p_Ilosc)
        {
            m_DSLID = p_DSLID;
            m_KtoraCzesc = p_KtoraCzesc;
            m_Ilosc = p_Ilosc;
        }


        public long DSLID
        {
            get { return m_DSLID; }
            set { m_DSLID = value; }
        }
        public byte KtoraCzesc
        {
            get { return m_KtoraCzesc; }
            set { m_KtoraCzesc = value; }
        }
        public decimal Ilosc
        {
            get { return m_Ilosc; }
            set { m_Ilosc = value; }
        }

    }

}
