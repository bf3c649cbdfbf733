/*
 * Each read of NR increments one static counter and returns it, so reads yield 1, 2, 3.
 */
namespace DrukarkaFiskalna
{
    public static class KolejnyNumerPakietu
    {
        static KolejnyNumerPakietu()
        {
            m_NR = 0;
        }

        static int m_NR;

        static public int NR
        {
            get
            {
                m_NR++;
                return m_NR;
            }
        }

    }
}
