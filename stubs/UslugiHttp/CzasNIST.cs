// Stand-in for NIST's time web server (nist.time.gov), which ZalveTo.Przekazywanie's CzasInternetowy.GetNistTime asks for
// the current time (the Date header of its answer) before Espondi forwarding; its address is fixed in the code,
// so a test points that name here. It answers every request with this machine's current time.
namespace UslugiHttp
{
    public class CzasNIST : SerwerHttp
    {
        int m_Zapytania;

        /// <summary>How many times it was asked.</summary>
        public int Zapytania { get { lock (this) return m_Zapytania; } }

        protected override Odpowiedz Obsluz(Zadanie p_Zadanie)
        {
            m_Zapytania++;
            return new Odpowiedz(200, "text/html", "<html><body>NIST time</body></html>");
        }
    }
}
