using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// A listener on 127.0.0.1 (free port) standing for a device or server: each accepted connection is
    /// handed to the given handler on its own thread (a handler that does nothing closes it at once).
    /// </summary>
    internal sealed class UrzadzenieTestowe : IDisposable
    {
        private readonly TcpListener m_nasluch = new TcpListener(IPAddress.Loopback, 0);

        public UrzadzenieTestowe(Action<NetworkStream> p_obsluga)
        {
            m_nasluch.Start();
            Port = ((IPEndPoint)m_nasluch.LocalEndpoint).Port;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient klient = m_nasluch.AcceptTcpClient();
                        new Thread(() =>
                        {
                            using (klient)
                            {
                                try { p_obsluga(klient.GetStream()); } catch (Exception) { }
                            }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        public void Dispose()
        {
            m_nasluch.Stop();
        }
    }
}
