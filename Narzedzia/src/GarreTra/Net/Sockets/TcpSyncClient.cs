using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GarreTra.Net.Sockets
{
    /// <summary>
    /// TCP client of one connection to the host's endpoint. Send frames each message with Protocol;
    /// a reader thread splits the incoming bytes into messages with the same protocol and hands each
    /// to OnAsyncMessage, on the thread pool when ParallelAsync is set (so a handler may itself wait
    /// for a response), else on the reader thread in order. When the connection ends, Active turns
    /// false and OnDisconnected runs.
    /// </summary>
    public abstract class TcpSyncClient : IConnection, IOutputChannel
    {
        private IDynamicHost host;
        private Socket socket;
        private readonly object sendLock = new object();
        private Encoding encoding = Encoding.UTF8;

        protected TcpSyncClient(IDynamicHost host)
        {
            this.host = host;
            Protocol = new LineMessageProtocol();
        }

        public IMessageProtocol Protocol { get; set; }

        public bool ParallelAsync { get; set; }

        public bool Active
        {
            get { return socket != null; }
        }

        public void Connect()
        {
            using (new TcpLock(this))
            {
                if (socket != null)
                    return;
                if (host == null)
                    throw new InvalidOperationException("No host to connect to");

                EndPoint ep = host.Host;
                Socket s = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    s.Connect(ep);
                }
                catch
                {
                    s.Close();
                    // the endpoint is resolved again on the next attempt
                    host.Invalidate();
                    throw;
                }
                Protocol.Reset();
                socket = s;
                OnConnected(EventArgs.Empty);

                Thread reader = new Thread(Read);
                reader.IsBackground = true;
                reader.Start(s);
            }
        }

        public void Disconnect()
        {
            Socket s = socket;
            if (s != null)
                s.Shutdown(SocketShutdown.Both);
        }

        public void Send(byte[] message)
        {
            if (socket == null)
                throw new SocketException((int)SocketError.NotConnected);
            lock (sendLock)
                Protocol.Send(this, message, 0, message.Length);
        }

        void IOutputChannel.Send(byte b)
        {
            ((IOutputChannel)this).Send(new byte[] { b }, 0, 1);
        }

        void IOutputChannel.Send(byte[] data, int offset, int length)
        {
            Socket s = socket;
            if (s == null)
                throw new SocketException((int)SocketError.NotConnected);
            while (length > 0)
            {
                int sent = s.Send(data, offset, length, SocketFlags.None);
                offset += sent;
                length -= sent;
            }
        }

        protected virtual void OnConnected(EventArgs e)
        { }

        protected virtual void OnDisconnected(TcpConnectionEventArgs e)
        { }

        protected abstract void OnAsyncMessage(TcpAsyncEventArgs e);

        private void Read(object o)
        {
            Socket s = (Socket)o;
            byte[] buf = new byte[8192];
            try
            {
                int n;
                while ((n = s.Receive(buf)) > 0)
                {
                    int pos = 0;
                    while (pos < n)
                    {
                        byte[] data = Protocol.ProcessReceivedData(buf, ref pos, n);
                        if (data == null)
                            continue;
                        Message message = new Message(encoding, data);
                        message.Connection = this;
                        TcpAsyncEventArgs e = new TcpAsyncEventArgs(message);
                        if (ParallelAsync)
                            ThreadPool.QueueUserWorkItem(delegate { OnAsyncMessage(e); });
                        else
                            OnAsyncMessage(e);
                    }
                }
            }
            catch (Exception)
            {
                // a socket error or a framing error of the protocol ends the connection
            }
            finally
            {
                using (new TcpLock(this))
                {
                    if (socket == s)
                        socket = null;
                }
                s.Close();
                OnDisconnected(new TcpConnectionEventArgs(this));
            }
        }
    }
}
