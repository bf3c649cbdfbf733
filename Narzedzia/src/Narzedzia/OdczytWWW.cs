#region Using Directives
using System;
using System.Net;
using System.IO;
using System.Drawing;
#endregion

namespace Narzedzia
{
    /// <summary>
    /// Odczyt z WWW.
    /// </summary>
    public class OdczytWWW
    {
        /// <summary>
        /// Holds the message of the last failed request; it is cleared at the start of each text
        /// read but not of each image read.
        /// </summary>
        public string m_strBlad = string.Empty;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public OdczytWWW()
        {
            m_strBlad = "";
        }

        /// <summary>
        /// Odczytany tekst
        /// </summary>
        /// <param name="p_strZapytanie">p_strZapytanie.</param>
        /// <returns>Odczytany tekst.</returns>
        public string OdczytanyTekst(string p_strZapytanie)
        {
            // Clearing here means a non-empty value after the call always comes from this call.
            m_strBlad = string.Empty;

            // Create a request for the URL.
            WebRequest request = WebRequest.Create(p_strZapytanie);
            // Provide the default credentials.
            request.Credentials = CredentialCache.DefaultCredentials;

            // Sending operation.
            HttpWebResponse response;
            try
            {
                // Casting to HttpWebResponse assumes an http or https address; any other scheme
                // throws an InvalidCastException that is not caught.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception exc)
            {
                m_strBlad = exc.Message;
                return string.Empty;
            }
            // An empty string is returned both on failure and for an empty body; m_strBlad tells
            // the two apart only when an exception was thrown.
            if (response==null)
            {
                return string.Empty;
            }

            Stream dataStream;

            // Get the stream containing content returned by the server.
            dataStream = response.GetResponseStream();
            // Open the stream using a StreamReader for easy access.
            StreamReader reader = new StreamReader(dataStream);
            // Read the content.
            string responseFromServer = reader.ReadToEnd();
            // Clean up the streams.
            reader.Close();
            dataStream.Close();
            response.Close();
            return responseFromServer;
        }

        /// <summary>
        /// Odczytany obrazek.
        /// </summary>
        /// <param name="p_strZapytanie">p_strZapytanie.</param>
        /// <returns>odczytany obrazek.</returns>
        public Image OdczytanyObrazek(string p_strZapytanie)
        {
            // Create a request for the URL.
            WebRequest request = WebRequest.Create(p_strZapytanie);
            // Sending operation.
            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (Exception exc)
            {
                m_strBlad = exc.Message;
                return null;
            }
            if (response==null)
            {
                return null;
            }

            // The response is not closed here, and an image that cannot be decoded throws out of
            // this method instead of being recorded in m_strBlad.
            return Image.FromStream(response.GetResponseStream());
        }
    }
}
