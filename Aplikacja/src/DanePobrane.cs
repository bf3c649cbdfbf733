/*
 * Lazily loads SqlKomendy.ListaOperatorow once into a static DataSet cache and exposes its first
 * table.
 */
using System.Data;

namespace Aplikacja
{
    public class DanePobrane
    {
        static DataSet m_dsOPR = null;

        public static DataTable _OPR
        {
            get
            {
                if (m_dsOPR == null)
                m_dsOPR = SqlKomendy.ListaOperatorow(new SqlPolaczenie());
                // A null result is retried on the next read, but a cached DataSet with no tables
                // keeps returning null.
                if (m_dsOPR == null || m_dsOPR.Tables.Count == 0)
                    return null;
                return m_dsOPR.Tables[0];
            }
        }



    }
}
