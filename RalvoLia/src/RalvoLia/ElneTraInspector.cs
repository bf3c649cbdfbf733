/*
 * WCF client message inspector that, whenever a file name is set, writes each received reply to
 * that file as XML; outgoing requests pass through unchanged. _NazwaPliku can be changed between
 * calls to send each reply to a different file or to stop saving.
 */
using System.Windows.Forms;
using System.Xml;

using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

using Narzedzia;
using SQLDostep;
using System.Security.Cryptography;
using RalvoLia.S4HISAK;

namespace RalvoLia
{
    internal class ElneTraInspector : System.ServiceModel.Dispatcher.IClientMessageInspector
    {
        /// <summary>
        /// Nazwa pliku
        /// </summary>
        private string m_strNazwaPliku = string.Empty;

        /// <summary>
        /// Nazwa pliku
        /// </summary>
        public string _NazwaPliku
        {
            get { return m_strNazwaPliku; }
            set { m_strNazwaPliku = value; }
        }

        /// <summary>
        /// Po otrzymaniu odpowiedzi
        /// </summary>
        /// <param name="reply">Odpowiedź</param>
        /// <param name="correlationState">?</param>
        public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
        {
            // An empty name turns saving off. The reply is rendered to text and reparsed, and Save
            // overwrites any existing file.
            if (_NazwaPliku.Length > 0)
            {
                System.Xml.XmlDocument XMLDoc = new System.Xml.XmlDocument();
                // With no resolver, DTDs or external entities referenced in the reply are not
                // fetched while loading.
                XMLDoc.XmlResolver = null;
                XMLDoc.LoadXml(reply.ToString());
                XMLDoc.Save(_NazwaPliku);
            }
        }

        /// <summary>
        /// Przed wysłaniem zapytania
        /// </summary>
        /// <param name="request">Zapytanie</param>
        /// <param name="channel">Kanał</param>
        /// <returns>?</returns>
        public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, System.ServiceModel.IClientChannel channel)
        {
            // No correlation state is kept, so AfterReceiveReply always receives null.
            return null;
        }
    }
}
