/*
 * Holds one text value, message, which starts as an empty string and can be read and replaced
 * freely.
 */
namespace DrukarkaFiskalna
{
    public class OdpowiedzHello
    {
        string m_message = string.Empty;
        public string message
        {
            get { return m_message; }
            set { m_message = value; }
        }
    }

}
