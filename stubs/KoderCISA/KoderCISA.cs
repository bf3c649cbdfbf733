// Stand-in for the CISA hotel-lock card encoder that Zamki's ZamekCISA reaches over the network at the
// address of the lock programmer port setting ("host:port"); it listens on 127.0.0.1 only. It speaks what
// ZamekCISA speaks: one command line, one answer line, "OK[|data]" or "ERR|reason".
//   R - read the card: OK|building|floor|room|from|to|code (dates yyyyMMddHHmm)
//   E - erase the card
//   W|building|floor|room|from|to|code|duplicate - write a guest card
// The card lying on the encoder is held in memory: PolozKarte lays a blank card, ZdejmijKarte takes it away.
// Run: mono KoderCISA.exe <port>   (Enter stops it; a blank card lies on the encoder)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace KoderCISA
{
    public class Koder : IDisposable
    {
        readonly TcpListener m_Nasluch;
        readonly Thread m_Watek;
        readonly object m_Blokada = new object();
        string[] m_Karta;
        readonly List<string> m_Polecenia = new List<string>();

        public int Port { get; private set; }

        /// <summary>"127.0.0.1:port", the value of the lock programmer port setting.</summary>
        public string Adres { get { return "127.0.0.1:" + Port; } }

        public Koder(int p_Port)
        {
            m_Nasluch = new TcpListener(IPAddress.Loopback, p_Port);
            m_Nasluch.Start();
            Port = ((IPEndPoint)m_Nasluch.LocalEndpoint).Port;
            m_Watek = new Thread(Sluchaj) { IsBackground = true, Name = "KoderCISA" };
            m_Watek.Start();
        }

        /// <summary>Lays a blank card on the encoder.</summary>
        public void PolozKarte() { lock (m_Blokada) m_Karta = new string[0]; }

        public void ZdejmijKarte() { lock (m_Blokada) m_Karta = null; }

        /// <summary>The fields of the card on the encoder (building, floor, room, from, to, code); empty for a blank card, null for none.</summary>
        public string[] Karta { get { lock (m_Blokada) return m_Karta; } }

        /// <summary>Command lines received, in order.</summary>
        public string[] Polecenia { get { lock (m_Blokada) return m_Polecenia.ToArray(); } }

        void Sluchaj()
        {
            while (true)
            {
                TcpClient klient;
                try { klient = m_Nasluch.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                using (klient)
                {
                    try
                    {
                        NetworkStream strumien = klient.GetStream();
                        string polecenie = new StreamReader(strumien, Encoding.ASCII).ReadLine();
                        if (polecenie == null) continue;
                        byte[] odpowiedz = Encoding.ASCII.GetBytes(Odpowiedz(polecenie) + "\r\n");
                        strumien.Write(odpowiedz, 0, odpowiedz.Length);
                    }
                    catch (IOException) { }
                }
            }
        }

        string Odpowiedz(string p_Polecenie)
        {
            lock (m_Blokada)
            {
                m_Polecenia.Add(p_Polecenie);
                string[] pola = p_Polecenie.Split('|');
                if (m_Karta == null) return "ERR|No card on the encoder";
                switch (pola[0])
                {
                    case "R":
                        if (m_Karta.Length == 0) return "ERR|Blank card";
                        return "OK|" + string.Join("|", m_Karta);
                    case "E":
                        m_Karta = new string[0];
                        return "OK";
                    case "W":
                        if (pola.Length < 8) return "ERR|Too few fields";
                        byte b; long l;
                        if (!byte.TryParse(pola[1], out b) || !byte.TryParse(pola[2], out b) || !long.TryParse(pola[3], out l)) return "ERR|Bad room address";
                        if (pola[4].Length != 12 || pola[5].Length != 12) return "ERR|Bad date";
                        m_Karta = new string[] { pola[1], pola[2], pola[3], pola[4], pola[5], pola[6] };
                        return "OK";
                    default:
                        return "ERR|Unknown command";
                }
            }
        }

        public void Dispose() { m_Nasluch.Stop(); }

        static void Main(string[] args)
        {
            using (Koder k = new Koder(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                k.PolozKarte();
                Console.WriteLine(k.Adres);
                Console.ReadLine();
            }
        }
    }
}
