using System;

namespace Narzedzia
{
    # region Klasa bledu SQLa
    /// <summary>
    /// Klasa przechowująca obiekt błędu komunikatu SQL`a
    /// </summary>
    public class SQLErrorOpis
    {
        #region Zmienne prywatne
        /// <summary>
        /// Immutable record of a single SQL error: status, code and description.
        /// </summary>
        private System.Int32 m_Status;
        private System.Int32 m_KodBledu;
        private System.String m_Opis;
        #endregion
        #region Konstruktor
        /// <summary>
        /// Konstruktor rozszerzony
        /// </summary>
        /// <param name="p_iStatus">Status błędu</param>
        /// <param name="p_iBlad">Kod błędu</param>
        /// <param name="p_strOpis">Opis błędu</param>
        public SQLErrorOpis(System.Int32 p_iStatus, System.Int32 p_iBlad, System.String p_strOpis)
        {
            m_Status = p_iStatus;
            m_KodBledu = p_iBlad;
            m_Opis = p_strOpis;
        }
        #endregion
        #region Metody publiczne
        public System.Int32 PodajStatus() { return m_Status; }
        public System.Int32 PodajKodBledu() { return m_KodBledu; }
        public System.String PodajOpis() { return m_Opis; }
        #endregion
    }
    #endregion
}
