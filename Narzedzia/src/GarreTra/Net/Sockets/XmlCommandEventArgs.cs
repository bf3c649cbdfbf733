/*
 * Event data that hands an incoming XML command to handlers; each property reads through to the
 * wrapped command on every access instead of copying its values.
 */
using System;
using System.Xml;

namespace GarreTra.Net.Sockets
{
    public class XmlCommandEventArgs : EventArgs
    {
        private IXmlClientIncomingCommand command;

        /// <summary>
        /// Only code in the same assembly can create these, and a null command is stored unchecked,
        /// so later property reads would throw.
        /// </summary>
        internal XmlCommandEventArgs(IXmlClientIncomingCommand command)
        {
            this.command = command;
        }

        public IXmlClientCommand Command 
        {
            get { return command; }
        }

        public XmlClient Client
        {
            get { return command.Client; }
        }

        public string Method
        {
            get { return command.Method; }
        }

        public XmlDocument Request 
        {
            get { return command.Request; }
        }

        public XmlWriter Response
        {
            get { return command.Response; }
        }
    }
}
