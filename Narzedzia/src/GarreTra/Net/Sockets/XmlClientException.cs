using System;

namespace GarreTra.Net.Sockets
{
    /// <summary>
    /// Wyj¹tek generowany na stronie serwera klienta, obs³uguj¹cego usuga.
    /// Przekazuje on wiadomoœæ o b³êdzie, komunikowany przez serwer.
    /// </summary>
    public class XmlClientException : ApplicationException 
    {
        /// <summary>
        /// Ci¹g znaków w stosie wywo³añ programu omywaj¹cy obs³ugê wywo³ania 
        /// XML na kliencie.
        /// </summary>
        private string externalStackTrace;

        /// <summary>
        /// Konstruktor wyj¹tku s³u¿¹cego do komunikowania informacji 
        /// o wyj¹tkowych stanach na serwerze.
        /// </summary>
        /// <param name="message">Tekst wiadomoœci wyj¹taku.</param>
        /// <param name="externalStackTrace">Stos wywo³añ na serwerze.</param>
        public XmlClientException(string message, string externalStackTrace) 
            : base(message ?? "An error occured in communication with external system")
        {
            this.externalStackTrace = externalStackTrace;
        }

        /// <summary>
        /// Dostêp do stosu wywo³añ programu na serwerze oraz stosu wywo³añ lokalnych.
        /// </summary>
        public override string StackTrace {
            get {
                // The local trace stays null until the exception has been thrown.
                string stackTrace = base.StackTrace;
                // When either trace is missing, the other is returned alone with no boundary
                // marker. When both are missing, null is returned.
                if (externalStackTrace == null) {
                    return stackTrace;
                } else if (stackTrace == null) {
                    return externalStackTrace;
                } else {
                    // The remote trace comes first, then the marker, then the local trace.
                    return externalStackTrace + Environment.NewLine 
                        + "  -- system boundary" + Environment.NewLine 
                        + stackTrace;
                }
            }
        }
    }
}
