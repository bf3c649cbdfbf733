/*
 * Carries three values as a plain data holder: an amount, a minimum amount and an OPG ID. The
 * three-argument constructor assigns them through the properties, and the parameterless one leaves
 * all three at zero.
 */
using System.Windows.Forms; 

using Narzedzia;
using SQLDostep;
using Zestawienia;
using Kontrolki;
using DevExpress.XtraEditors;


namespace DanePobrane
{
    public class FormaPlatnosciLimit
    {
        decimal m_FXO_Kwota;
        decimal m_FXO_MinimalnaKwota;
        int m_FXO_OPGID;
        public decimal FXO_Kwota
        {
            get { return m_FXO_Kwota; }
            set { m_FXO_Kwota = value; }
        }

        public decimal FXO_MinimalnaKwota
        {
            get { return m_FXO_MinimalnaKwota; }
            set { m_FXO_MinimalnaKwota = value; }
        }

        public int FXO_OPGID
        {
            get { return m_FXO_OPGID; }
            set { m_FXO_OPGID = value; }
        }
        public FormaPlatnosciLimit()
        {
        }
        /// <summary>
        /// Fills the record in one call; nothing here relates Kwota to MinimalnaKwota, so any pair
        /// of values is accepted.
        /// </summary>
        public FormaPlatnosciLimit(int OPGID, decimal Kwota, decimal MinimalnaKwota)
        {
            FXO_OPGID = OPGID;
            FXO_Kwota = Kwota;
            FXO_MinimalnaKwota = MinimalnaKwota;
        }

    }
}
