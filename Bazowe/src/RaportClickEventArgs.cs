using System;

namespace Bazowe
{
    /// <summary>
    /// Argumenty kliknięcia pozycji raportu: nazwa wybranego raportu.
    /// </summary>
    public class RaportClickEventArgs : EventArgs
    {
        private string m_strNazwaRaportu;

        public RaportClickEventArgs(string p_strNazwaRaportu)
        {
            m_strNazwaRaportu = p_strNazwaRaportu;
        }

        public string NazwaRaportu
        {
            get { return m_strNazwaRaportu; }
        }
    }
}
