using System;

using Narzedzia;

namespace DanePobrane
{   
    /// <summary>
    /// Klasa zawierająca dane o promocjach Cenowych
    /// </summary>
    public class PromocjaCenowaKlasa
    {
        private Int16 m_GodzOd;
        private Int16 m_GodzDo;
        private Decimal m_CenaSprzedazy;
        private Decimal m_ProcentRabatu;
        private Decimal m_KwotaRabatu;

        /// <summary>
        /// Godzina rozpoczęcia promocji
        /// </summary>
        public Int16 GodzOd
        {
            set { m_GodzOd = value; }
            get { return m_GodzOd; }
        }

        /// <summary>
        /// Godzina zakończenia promocji
        /// </summary>
        public Int16 GodzDo
        {
            set { m_GodzDo = value; }
            get { return m_GodzDo; }
        }


        /// <summary>
        /// Cena sprzedaży w promocji
        /// </summary>
        public Decimal CenaSprzedazy
        {
            set { m_CenaSprzedazy = value; }
            get { return m_CenaSprzedazy; }
        }

        /// <summary>
        /// Procent rabatu w promocji
        /// </summary>
        public Decimal ProcentRabatu
        {
            set { m_ProcentRabatu = value; }
            get { return m_ProcentRabatu; }
        }


        /// <summary>
        /// Kwota rabatu w promocji
        /// </summary>
        public Decimal KwotaRabatu
        {
            set { m_KwotaRabatu = value; }
            get { return m_KwotaRabatu; }
        }


        /// <summary>
        /// Długość obowiązywania promocji w godzinach
        /// </summary>
        public Int16 Dlugosc
        {
            // Absolute difference with no wrap past midnight: 8 to 16 gives 8, and 22 to 2 gives
            // 20.
            get {return (Int16)Math.Abs(m_GodzDo - m_GodzOd);}
        }

        /// <summary>
        /// Sprawdza czy dana godzina czasu pasuje do promocji czy nie promocja
        /// </summary>
        /// <param name="Czas"></param>
        /// <returns></returns>
        public Boolean CzyPasuje(Int16 Czas)
        {
            // The end is after the start, so the window is same-day; the start is inclusive and the
            // end exclusive. For example, 8 to 16 matches 8 through 15 but not 16.
            if (m_GodzDo > m_GodzOd)
            {
                if (Czas >= m_GodzOd && Czas < m_GodzDo)
                {
                    return true;
                }
            }
            else
            {
                // Otherwise the window wraps past midnight. For example, 22 to 2 matches 22, 23, 0
                // and 1. Equal bounds match every hour.
                if (Czas >= m_GodzOd || Czas < m_GodzDo)
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// All hours and amounts stay zero.
        /// </summary>
        public PromocjaCenowaKlasa()
        {
            
        }

        public PromocjaCenowaKlasa(System.Data.DataRow W)
        {
            // Column values pass through WalkaZNullami before assignment.
            this.GodzOd = WalkaZNullami.Short2Short(W["PRC_OdGodz"]);
            this.GodzDo = WalkaZNullami.Short2Short(W["PRC_DoGodz"]);
            this.CenaSprzedazy = WalkaZNullami.Decimal2Decimal(W["PRC_CenaSprzedazy"]);
            this.ProcentRabatu = WalkaZNullami.Decimal2Decimal(W["PRC_ProcentRabatu"]);
            this.KwotaRabatu = WalkaZNullami.Decimal2Decimal(W["PRC_KwotaRabatu"]);
        }
    }
}
