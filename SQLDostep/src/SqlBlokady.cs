using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Blokady zasobów w bazie (spBlokadaZaloz / spBlokadaZdejmij), nazwane "klucz_typ" jak "1_KDS" w Aplikacja.
    /// Blokada trwa tyle co sesja, więc obiekt trzyma własne, otwarte połączenie.
    /// </summary>
    public class SqlBlokady
    {
        private static SqlBlokady m_sqlBlokady;
        private static readonly object m_lock = new object();

        private SqlPolaczenie m_sqlPolaczenie;

        protected SqlBlokady()
        {
        }

        public static SqlBlokady Get()
        {
            lock (m_lock)
            {
                if (m_sqlBlokady == null)
                    m_sqlBlokady = new SqlBlokady();
                return m_sqlBlokady;
            }
        }

        public static string NazwaZasobu(EnumTypBlokadySQL p_enTyp, long p_lKlucz)
        {
            return p_lKlucz.ToString() + "_" + p_enTyp.ToString();
        }

        /// <summary>
        /// Zakłada blokadę; false, gdy zasób trzyma już inna sesja albo baza jest nieosiągalna.
        /// </summary>
        public bool Zaloz(EnumTypBlokadySQL p_enTyp, long p_lKlucz)
        {
            return Wykonaj("spBlokadaZaloz", NazwaZasobu(p_enTyp, p_lKlucz));
        }

        /// <summary>
        /// Zdejmuje blokadę założoną przez tę sesję.
        /// </summary>
        public bool Zdejmij(EnumTypBlokadySQL p_enTyp, long p_lKlucz)
        {
            return Wykonaj("spBlokadaZdejmij", NazwaZasobu(p_enTyp, p_lKlucz));
        }

        private bool Wykonaj(string p_strProcedura, string p_strZasob)
        {
            lock (m_lock)
            {
                try
                {
                    if (m_sqlPolaczenie == null || m_sqlPolaczenie.Connection.State != ConnectionState.Open)
                    {
                        if (m_sqlPolaczenie != null)
                            m_sqlPolaczenie.Dispose();
                        m_sqlPolaczenie = new SqlPolaczenie();
                        if (!m_sqlPolaczenie.Open(false))
                            return false;
                    }
                    return SqlExec.WykonajProcedure(m_sqlPolaczenie, p_strProcedura, p_strZasob) >= 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
