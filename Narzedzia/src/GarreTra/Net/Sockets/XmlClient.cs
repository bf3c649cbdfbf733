/*
 * Exchanges XML request and response messages over the inherited TCP connection, matching each
 * response to its request by a per-connection numeric ID and the method name. CallAsync builds an
 * OutgoingCommand, records it in the pending table and sends it. OnAsyncMessage parses the outer
 * element of each message it is given. A request goes to IncomingCommand, which raises
 * ProcessCommand and sends back a payload or a serialized exception; a response removes the
 * matching pending command and passes it the body. Call wraps CallAsync in a monitor wait so it
 * blocks until the reply or a timeout, and a disconnect fails all pending commands with a socket
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using Narzedzia;
using System.Windows.Forms;

namespace GarreTra.Net.Sockets
{
    public class XmlClient : TcpSyncClient
    {
        /// <summary>
        /// Every element and attribute of the envelope is in this namespace, and an incoming
        /// message whose first element is outside it is rejected as a protocol error.
        /// </summary>
        private static readonly string xmlnsXmlClient = "urn://garretra.net.sockets.xmlclient";

        /// <summary>
        /// Last ID handed out. It is incremented atomically, so the first command after a connect
        /// gets ID 1 and 0 is never sent, which lets the receiver treat an ID of 0 as missing.
        /// </summary>
        private long seq = 0;
        /// <summary>
        /// Commands that have been sent and still await a response, keyed by ID. Every access locks
        /// the dictionary itself because sends, responses and disconnects can run on different
        /// threads.
        /// </summary>
        private Dictionary<long, OutgoingCommand> commands = new Dictionary<long, OutgoingCommand>();
        private Logowanie m_logowanie = new Logowanie(Katalogi.GarreTraXmlClient);

        public XmlClient()
            : this(null)
        { }

        public XmlClient(IDynamicHost host)
            : base(host)
        {
            Protocol = new SimpleMessageProtocol();
            ParallelAsync = true;
        }

        /// <summary>
        /// Resetting after the base call makes IDs restart at 1 on each connection; the pending
        /// table is cleared on disconnect, so reused IDs cannot collide with old commands.
        /// </summary>
        protected override void OnConnected(EventArgs e)
        {
            base.OnConnected(e);

            // reset command ID sequence on new connection
            Interlocked.Exchange(ref seq, 0);
        }

        /// <summary>
        /// Fails every pending command before the base handler runs, so a waiting Call is released
        /// with a ConnectionAborted SocketException instead of running out its timeout.
        /// </summary>
        protected override void OnDisconnected(TcpConnectionEventArgs e)
        {
            lock (commands)
            {
                foreach (OutgoingCommand cmd in commands.Values)
                {
                    // An exception from one response handler is swallowed so the remaining
                    // commands are still notified and the table is still cleared.
                    try
                    {
                        cmd.Disconnected();
                    }
                    catch
                    { }
                }
                commands.Clear();
            }

            base.OnDisconnected(e);
        }

        /// <summary>
        /// Raised on the receiving thread for each incoming request. Handlers read the request and
        /// write the reply body through the command in the event arguments, and an exception they
        /// throw is sent back to the caller.
        /// </summary>
        public event EventHandler<XmlCommandEventArgs> ProcessCommand;
        protected virtual void OnProcessCommand(XmlCommandEventArgs e)
        {
            // Copying to a local keeps a concurrent unsubscribe from nulling the delegate between
            // the check and the call.
            EventHandler<XmlCommandEventArgs> h = ProcessCommand;
            if (h != null)
                h(this, e);
        }

        // Blocking method that calls another end
        // Do not call it from a UI thread or make sure it's run in a separate thread
        public XmlDocument Call(string method, Action<XmlWriter> requestWriter, int timeout)
        {
            XmlDocument response = null;
            Exception exception = null;
            object monitor = new object();
            // Holding this private monitor during CallAsync means a reply arriving on another
            // thread blocks in the handler's lock until Wait releases the monitor, so its Pulse
            // cannot be lost before the wait starts.
            lock (monitor)
            {
                CallAsync(method, requestWriter, delegate (IXmlClientCommandResult cmd)
                {
                    // signal the requester thread that response has arrived
                    lock (monitor)
                    {
                        response = cmd.Response;
                        exception = cmd.Exception;
                        Monitor.Pulse(monitor);
                    }
                });
                // the monitor will be re-taken when Wait returns
                // the pulse that causes Wait ti return happens inside the handler that is called from another thread
                bool signaled = Monitor.Wait(monitor, timeout);
                // The timeout is in milliseconds, as passed to Monitor.Wait. On timeout the
                // command stays in the pending table, and a later response or disconnect still
                // runs the handler, whose result is then ignored.
                if (!signaled)
                    throw new TimeoutException();
            }
            // A remote exception arrives as an XmlClientException, a disconnect as a
            // SocketException and an unreadable reply as the exception raised while reading it;
            // each is rethrown here on the caller's thread.
            if (exception != null)
                throw exception;
            return response;
        }

        /// <summary>
        /// Returns once the request is sent. responseHandler runs later on the thread that receives
        /// the response or the disconnect, with Response set on success or Exception set on
        /// failure. requestWriter may be null, which sends an empty payload.
        /// </summary>
        public void CallAsync(string method, Action<XmlWriter> requestWriter, Action<IXmlClientCommandResult> responseHandler)
        {
            if (method == null)
                throw new ArgumentNullException("method");
            if (responseHandler == null)
                throw new ArgumentNullException("responseHandler");
            // Connects on demand, so the first call on an inactive client opens the connection
            // before an ID is taken.
            if (!Active)
                Connect();

            // The request bytes are built in the constructor, so requestWriter runs here on the
            // caller's thread before anything is sent.
            OutgoingCommand cmd = new OutgoingCommand(this, Interlocked.Increment(ref seq), method, requestWriter, responseHandler);
            // The command is registered before Send, so a response that arrives immediately can
            // still be matched.
            lock (commands)
                commands[cmd.ID] = cmd;
            cmd.Send();
        }

        /// <summary>
        /// Expects e.Binary to hold one complete XML message whose root is x:request or x:response
        /// and carries x:id and x:method attributes. Parse failures and exceptions thrown by
        /// response handlers end in OnProtocolError rather than propagating further.
        /// </summary>
        protected sealed override void OnAsyncMessage(TcpAsyncEventArgs e)
        {
            try
            {

                using (MemoryStream ms = new MemoryStream(e.Binary))
                using (XmlReader xr = XmlReader.Create(ms))
                {
                    // eat any insignificant nodes and move to the first element
                    // this skips over XML declaration
                    while (xr.Read() && !xr.IsStartElement())
                    { }

                    // EOF here means the message contained no element at all.
                    if (xr.EOF || xr.NamespaceURI != xmlnsXmlClient)
                    {
                        OnProtocolError(new ProtocolException("Invalid XmlClient namespace: " + xr.NamespaceURI));
                        return;
                    }
                    string method = xr.GetAttribute("method", xmlnsXmlClient);
                    if (method == null)
                    {
                        OnProtocolError(new ProtocolException("x;method attribute missing"));
                        return; // invalid message, method missing
                    }
                    long id;
                    // A missing or non-numeric id leaves id at 0, so both cases are reported as a
                    // missing attribute; for example, id="abc" is rejected here.
                    long.TryParse(xr.GetAttribute("id", xmlnsXmlClient), out id);
                    if (id == 0)
                    {
                        OnProtocolError(new ProtocolException("x;id attribute missing"));
                        return; // invalid message, id missing
                    }

                    // handle as a request message
                    if (xr.LocalName == "request")
                    {
                        // The request is handled synchronously on this thread, including the
                        // ProcessCommand handlers and sending the reply.
                        IncomingCommand.ProcessRequest(this, id, method, xr);
                    }
                    // handle as a response message
                    else if (xr.LocalName == "response")
                    {
                        OutgoingCommand cmd;
                        lock (commands)
                        {
                            // A response with an unknown ID, such as one for a command already
                            // failed by a disconnect, or with a different method name is dropped
                            // without a protocol error.
                            if (!commands.TryGetValue(id, out cmd) || cmd.Method != method)
                            {
                                // invalid response, possibly ID or method mismatch
                                return;
                            }
                            // delete the command since it won't be used for anything else
                            commands.Remove(id);
                        }
                        // Runs outside the lock, so a slow response handler does not block other
                        // threads that register or match commands.
                        cmd.HandleResponse(xr);
                    }
                    else
                    {
                        OnProtocolError(new ProtocolException("Unknown packet type: " + xr.LocalName));
                    }
                }
            }
            catch (Exception ex)
            {
                OnProtocolError(ex);
            }
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to observe malformed messages and
        /// exceptions raised while handling them.
        /// </summary>
        protected virtual void OnProtocolError(Exception error)
        { }

        /// <summary>
        /// Writes UTF-8 without a byte order mark, so the sent bytes start directly with the XML
        /// declaration.
        /// </summary>
        private static XmlWriter CreateXmlWriter(Stream s)
        {
            XmlWriterSettings xws = new XmlWriterSettings();
            // override default UTF-16 with UTF-8
            xws.Encoding = new UTF8Encoding(false);
            return XmlWriter.Create(s, xws);
        }

        /// <summary>
        /// Logs the method name, then either the response as text with any UTF-8 mark removed or
        /// the exception message. Exceptions from Call, including a timeout, are logged and not
        /// rethrown.
        /// </summary>
        public void SafeCall(string method, Action<XmlWriter> requestWriter, int timeout)
        {
            m_logowanie.Zapisz("Wywołano: " + method);
            try
            {
                XmlDocument odpowiedz = Call(method, requestWriter, timeout);
                m_logowanie.Zapisz(KonwertujToString(odpowiedz, true));
            }
            catch (Exception ex)
            {
                m_logowanie.Zapisz(ex.Message.ToString(), true);
            }
        }

        /// <summary>
        /// Saves the document to a stream and decodes it as UTF-8; a null document yields an empty
        /// string. With usunBOM, a leading three-byte UTF-8 byte order mark is dropped before
        /// decoding so the text does not start with an invisible character.
        /// </summary>
        public string KonwertujToString(XmlDocument XML, bool usunBOM)
        {
            if (XML == null)
                return string.Empty;

            string wynik = string.Empty;
            using (MemoryStream ms = new MemoryStream())
            {
                XML.Save(ms);
                byte[] bajty;
                if (usunBOM)
                {
                    byte[] zrodlo = ms.ToArray();
                    bool jestBOM = false;
                    // Accepts the first three bytes as a mark only when each one is one of the
                    // three mark byte values, and stops at the first byte that is not.
                    for (int i = 0; i < 3; i++)
                    {
                        if (zrodlo[i] == 239 || zrodlo[i] == 187 || zrodlo[i] == 191)
                        {
                            jestBOM = true;
                        }
                        else
                        {
                            jestBOM = false;
                            break;
                        }
                    }
                    // Example: a 10-byte save that starts with the mark becomes a 7-byte copy
                    // taken from offset 3; otherwise all bytes are copied unchanged.
                    if (jestBOM)
                    {
                        bajty = new byte[zrodlo.Length - 3];
                        Array.Copy(zrodlo, 3, bajty, 0, bajty.Length);
                    }
                    else
                    {
                        bajty = new byte[zrodlo.Length];
                        Array.Copy(zrodlo, bajty, bajty.Length);
                    }
                    wynik = Encoding.UTF8.GetString(bajty);
                }
                else
                {
                    bajty = ms.ToArray();
                    wynik = Encoding.UTF8.GetString(bajty);
                }
            }
            return wynik;
        }

        /// <summary>
        /// Shared base for both directions. It holds the owning client, message ID and method, and
        /// writes the common envelope.
        /// </summary>
        private class Command : IXmlClientCommand
        {
            private XmlClient owner;
            private long id;
            private string method;

            protected Command(XmlClient owner, long id, string method)
            {
                this.owner = owner;
                this.id = id;
                this.method = method;
            }

            public XmlClient Client
            {
                get { return owner; }
            }

            public long ID
            {
                get { return id; }
            }

            public string Method
            {
                get { return method; }
            }

            /// <summary>
            /// Builds a whole message: the header, then the caller's payload XML inside the body
            /// element. No footer is written here; disposing the writer at the end of the using
            /// block completes the still-open elements before ms is read.
            /// </summary>
            protected byte[] FormatMessage(string type, Action<XmlWriter> payload)
            {
                MemoryStream ms = new MemoryStream();

                using (XmlWriter xw = CreateXmlWriter(ms))
                {
                    WriteHeader(type, "payload", xw);

                    if (payload != null)
                        payload(xw);
                }
                return ms.ToArray();
            }

            /// <summary>
            /// Example for ID 5 and method echo: &lt;x:request x:id="5" x:method="echo"
            /// x:time="..."&gt;&lt;x:payload&gt;, with both elements left open for the body. time
            /// is the local send time in round-trip format.
            /// </summary>
            protected void WriteHeader(string type, string bodyType, XmlWriter xw)
            {
                xw.WriteStartElement("x", type, xmlnsXmlClient);
                xw.WriteAttributeString("id", xmlnsXmlClient, XmlConvert.ToString(id));
                xw.WriteAttributeString("method", xmlnsXmlClient, method);
                xw.WriteAttributeString("time", xmlnsXmlClient, XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind));
                xw.WriteStartElement(bodyType, xmlnsXmlClient);
            }

            /// <summary>
            /// Closes the body element first, then the request or response root opened by
            /// WriteHeader.
            /// </summary>
            protected void WriteFooter(XmlWriter xw)
            {
                xw.WriteEndElement();
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// A sent request that awaits its reply. The handler receives the command itself as the
        /// result, so Response and Exception must be set before each handler call.
        /// </summary>
        private class OutgoingCommand : Command, IXmlClientCommandResult
        {
            private byte[] message;
            private Action<IXmlClientCommandResult> handler;

            private XmlDocument response;
            private Exception exception;

            public OutgoingCommand(XmlClient owner, long id, string method, Action<XmlWriter> payload, Action<IXmlClientCommandResult> handler)
                : base(owner, id, method)
            {
                this.message = FormatMessage("request", payload);
                this.handler = handler;
            }

            public void Send()
            {
                Client.Send(message);
            }

            /// <summary>
            /// Reports the lost connection as a ConnectionAborted SocketException with no response.
            /// </summary>
            public void Disconnected()
            {
                exception = new SocketException((int)SocketError.ConnectionAborted);
                handler(this);
            }

            /// <summary>
            /// Reads the message and stackTrace children of an exception body written by
            /// SerializeException on the other end. The type element is ignored, and a missing
            /// child leaves its value null.
            /// </summary>
            private static Exception DeserializeException(XmlDocument e)
            {
                string message = null;
                string stackTrace = null;

                foreach (XmlElement node in e.DocumentElement.ChildNodes)
                {
                    if (node.NamespaceURI != xmlnsXmlClient)
                        continue;
                    if (node.LocalName == "message")
                        message = node.InnerText;
                    else if (node.LocalName == "stackTrace")
                        stackTrace = node.InnerText;
                }

                return new XmlClientException(message, stackTrace);
            }

            /// <summary>
            /// Any failure while reading, including malformed XML, becomes the command's Exception,
            /// so the handler is called whether or not the body is usable.
            /// </summary>
            public void HandleResponse(XmlReader xr)
            {
                try
                {
                    exception = ReadResponse(xr);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                handler(this);
            }

            /// <summary>
            /// Structural problems are returned rather than thrown. On success the payload document
            /// is stored in response and null is returned.
            /// </summary>
            private Exception ReadResponse(XmlReader xr)
            {
                // A self-closing root such as <x:response .../> has no body.
                if (xr.IsEmptyElement)
                {
                    return new XmlException("Message body missing");
                }

                // eat any insignificant nodes and move to the first element
                while (xr.Read() && !xr.IsStartElement())
                { }

                if (xr.EOF)
                {
                    return new XmlException("Message body missing");
                }

                if (xr.NamespaceURI != xmlnsXmlClient)
                {
                    return new XmlException("Invalid body namespace");
                }

                // The body must be x:payload or x:exception in the client namespace; any other
                // element name is rejected.
                bool isException = xr.LocalName == "exception";
                if (!isException && xr.LocalName != "payload")
                {
                    return new XmlException("Unknown body type '" + xr.LocalName + "'");
                }

                XmlDocument body = new XmlDocument();
                // Loads the body element rather than the enclosing response, so DocumentElement is
                // x:payload or x:exception.
                body.Load(xr);

                if (isException)
                {
                    return DeserializeException(body);
                }

                response = body;
                return null;
            }

            public XmlDocument Response
            {
                get { return response; }
            }

            public Exception Exception
            {
                get { return exception; }
            }
        }

        /// <summary>
        /// Handles one received request: it loads the body, lets ProcessCommand handlers write the
        /// reply and sends the reply back with the same ID and method.
        /// </summary>
        private class IncomingCommand : Command, IXmlClientIncomingCommand
        {
            private XmlDocument request;
            private XmlWriter response;
            private MemoryStream msOut;

            public IncomingCommand(XmlClient owner, long id, string method)
                : base(owner, id, method)
            { }

            /// <summary>
            /// Writes type, message and stackTrace elements, which
            /// OutgoingCommand.DeserializeException reads on the other end.
            /// </summary>
            private static void SerializeException(Exception e, XmlWriter xw)
            {
                xw.WriteElementString("type", xmlnsXmlClient, e.GetType().FullName);
                xw.WriteElementString("message", xmlnsXmlClient, e.Message);
                xw.WriteElementString("stackTrace", xmlnsXmlClient, e.StackTrace);
            }

            /// <summary>
            /// Starts a fresh stream and writer on each call, so a second call discards whatever
            /// was written through the first.
            /// </summary>
            void BeginResponse(string bodyType)
            {
                msOut = new MemoryStream();
                response = CreateXmlWriter(msOut);
                WriteHeader("response", bodyType, response);
            }

            public static void ProcessRequest(XmlClient owner, long id, string method, XmlReader request)
            {
                IncomingCommand cmd = new IncomingCommand(owner, id, method);
                cmd.ProcessRequest(request);
            }

            /// <summary>
            /// The response header is written before the ProcessCommand handlers run, so they
            /// append their reply XML to Response inside the open payload element.
            /// </summary>
            private void ProcessRequest(XmlReader xr)
            {
                try
                {
                    request = new XmlDocument();
                    // For a self-closing request the document stays empty, and Request has no
                    // DocumentElement.
                    if (!xr.IsEmptyElement)
                    {
                        // eat any insignificant nodes and move to the first element
                        while (xr.Read() && !xr.IsStartElement())
                        { }

                        if (!xr.EOF)
                        {
                            request.Load(xr);
                        }
                    }
                    BeginResponse("payload");
                    // With no handler attached, an empty payload is sent back.
                    Client.OnProcessCommand(new XmlCommandEventArgs(this));
                }
                catch (Exception ex)
                {
                    // A handler that throws after writing part of its reply loses that output
                    // because BeginResponse replaces the stream; the reply carries only the
                    // exception.
                    BeginResponse("exception");
                    SerializeException(ex, response);
                }
                // The writer is flushed before the stream is read because it may still be
                // buffering output.
                WriteFooter(response);
                response.Flush();
                Client.Send(msOut.ToArray());
            }

            public XmlDocument Request
            {
                get { return request; }
            }

            public XmlWriter Response
            {
                get { return response; }
            }
        }

        // XmlClient-related exception
        public class ProtocolException : Exception
        {
            /// <summary>
            /// Created in OnAsyncMessage for malformed incoming messages and passed to
            /// OnProtocolError.
            /// </summary>
            public ProtocolException(string message)
                : base(message)
            { }
        }
    }

}
