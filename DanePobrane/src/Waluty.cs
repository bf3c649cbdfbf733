/*
 * Looks up currency rates and converts amounts through SQL commands evaluated at the current time.
 * dsWaluty reloads the rate list into a held DSWaluty. MinimalnaJednostkaPodstawowejWaluty reads
 * the minimal unit of currency ID 1 from that held data. The conversions skip the database for ID
 * 1, so call dsWaluty before the property, and the property before PrzeliczKwoteWWalucie.
 */
using System;
using Zestawienia.DataSety;
using SQLDostep;
using Narzedzia;

namespace DanePobrane
{
    public class Waluty
    {
        private DSWaluty m_dsWaluty = new DSWaluty();
        private SqlPolaczenie m_sqlPolaczenie = new SqlPolaczenie();
        /// <summary>
        /// Starts at 0.01 and changes only inside the MinimalnaJednostkaPodstawowejWaluty getter.
        /// </summary>
        private decimal m_dMinimalnaJednostkaPodstawowejWaluty = 0.01M;

        public DSWaluty dsWaluty()
        {
            // Clearing first drops rows that the new query no longer returns; every call returns
            // the same DSWaluty instance.
            m_dsWaluty.WAK_ListaKursowWalut.Clear();
            System.Data.DataSet dsDane = SqlKomendy.ListaKursowWalut(m_sqlPolaczenie, DateTime.Now);
            m_dsWaluty.WAK_ListaKursowWalut.Merge(dsDane.Tables[0]);

            return m_dsWaluty;
        }

        public decimal MinimalnaJednostkaPodstawowejWaluty
        {
            get
            {
                try
                {
                    // Any failure falls back to 0.01, including a missing row for ID 1 or no data
                    // loaded yet. The getter also writes the field that PrzeliczKwoteWWalucie
                    // checks.
                    m_dMinimalnaJednostkaPodstawowejWaluty = m_dsWaluty.WAK_ListaKursowWalut.FindByWAL_ID(1).WAL_MinimalnaJednostka;
                }
                catch { m_dMinimalnaJednostkaPodstawowejWaluty = 0.01M; }
                return m_dMinimalnaJednostkaPodstawowejWaluty;
            }
        }

        public decimal PrzeliczKwoteWWalucie(decimal p_dKwota, byte p_byWalutyID)
        {
            // The shortcut applies only to ID 1 with a cached unit of exactly 0.01. For example,
            // if the getter stored 0.05, an amount in ID 1 still goes to the database.
            if (p_byWalutyID == 1 && m_dMinimalnaJednostkaPodstawowejWaluty == 0.01M)
                return p_dKwota;
            else
                return SqlKomendy.WAK_PrzeliczKwoteWWalucie(m_sqlPolaczenie, p_dKwota, p_byWalutyID, DateTime.Now);
        }

        public decimal PrzeliczKwoteZWaluty(decimal p_dKwota, byte p_byWalutyID)
        {
            // Unlike PrzeliczKwoteWWalucie, ID 1 returns the amount unchanged without checking the
            // minimal unit.
            if (p_byWalutyID == 1)
                return p_dKwota;
            else return SqlKomendy.WAK_PrzeliczKwoteZWaluty(m_sqlPolaczenie, p_dKwota, p_byWalutyID, DateTime.Now);          
        }
    }
}
