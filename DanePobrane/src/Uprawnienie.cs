/*
 * Holds an EnumUprawnienia value and an EnumMocUprawnien value. Both are set once in the
 * constructor and exposed only through read-only properties.
 */
using Narzedzia;
using SQLDostep;

namespace DanePobrane
{
    public class Uprawnienie
    {
        EnumUprawnienia m_enumUprawnienie;
        EnumMocUprawnien m_enumMocUprawnienia;
       
        public EnumUprawnienia EnumUprawnienie
        {
            get { return m_enumUprawnienie; }
        }
        public EnumMocUprawnien EnumMocUprawnienia
        {
            get { return m_enumMocUprawnienia; }
        }
        
        /// <summary>
        /// Neither value is validated or changed after construction.
        /// </summary>
        public Uprawnienie(EnumUprawnienia p_enumUprawnienie, EnumMocUprawnien p_enumMocUprawnienia)
        {
            m_enumUprawnienie = p_enumUprawnienie;
            m_enumMocUprawnienia = p_enumMocUprawnienia;
        }  
    }
}
