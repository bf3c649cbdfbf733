using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Narzedzia
{
    /// <summary>
    /// Tłumaczenie napisów programu z pliku PLtxt.xml (kolumny x - napis, y - tłumaczenie), gdy w katalogu
    /// programu jest CzytajNapisy.sem; bez niego napis zostaje jak jest.
    /// </summary>
    public static class Napisy
    {
        private static DataSet m_dsNapisy = null;
        private static bool m_bCzySprawdzalCzyCzytacNapisy = false;
        private static bool m_bCzyCzytacNapisy = false;

        public static bool _CzyCzytacNapisy
        {
            get
            {
                if (!m_bCzySprawdzalCzyCzytacNapisy)
                {
                    m_bCzyCzytacNapisy = File.Exists(Path.Combine(Application.StartupPath, "CzytajNapisy.sem"));
                    m_bCzySprawdzalCzyCzytacNapisy = true;
                }
                return m_bCzyCzytacNapisy;
            }
        }

        public static string Napis(string p_strNapis)
        {
            if (!_CzyCzytacNapisy)
            {
                return p_strNapis;
            }

            lock (typeof(Napisy))
            {
                if (m_dsNapisy == null)
                {
                    m_dsNapisy = new DataSet();
                    try
                    {
                        m_dsNapisy.ReadXml(Path.Combine(Application.StartupPath, "PLtxt.xml"));
                    }
                    catch (Exception)
                    {
                        return p_strNapis;
                    }
                }
                if (m_dsNapisy.Tables.Count == 0 || !m_dsNapisy.Tables[0].Columns.Contains("x") || !m_dsNapisy.Tables[0].Columns.Contains("y"))
                {
                    return p_strNapis;
                }
                foreach (DataRow dr in m_dsNapisy.Tables[0].Rows)
                {
                    if (dr["x"].ToString() == p_strNapis && dr["y"].ToString().Length > 0)
                    {
                        return dr["y"].ToString();
                    }
                }
            }
            return p_strNapis;
        }
    }
}
