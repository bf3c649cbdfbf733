// Stand-in for one ticket-gate controller on TCP, as Bramki's providers reach it (one connection a command),
// on 127.0.0.1 and a free port. It speaks one of three protocols:
//   Obvolio (TicketGateObvolio, ObvolioUchylna, ObvolioTester, ProparkNPort): ASCII `command\r, answered text\r:
//     aktualny_tryb -> aktualny_tryb_NORMALNY|aktualny_tryb_SERWISOWY, otworz_bramke/zamknij_bramke -> ..._ok,
//     pozycja_serwisowa/praca_normalna -> ..._ok, scanner_get -> !scanner_get<code shown>, reader_get -> !reader_get<card>,
//     liczba_przejsc -> !liczba_przejsc<passes since the last ask>, set_adr... -> MASKA: 255.255.255.0,
//     reset_system -> Trwa resetowanie..., lcd_sendset<text> and reader_sendset<lamp> -> ..._ok.
//     One instance is one controller: a gate's input and output controllers are two instances.
//   Base (TicketGateBase): binary frames, see ProtokolBase.
//   Wiznet (TicketGateProparkWIZNET): UTF-8 text + CRLF: clear -> OK, counters -> 0 0, send -> NOTHING or the read
//     record "@10 READ @<controller> <reader>-<code>:<time>" (@10 marks a read; controller 100 reader 1 entry, 200 and
//     2 exit), relayT<channel>010<reader> -> OK, `<display>clr0 and `<display>set<text> (no answer).
// The test shows a ticket or card (PokazKod, PokazKarte), lets a person pass (Przejscie) and reads the commands
// the controller took (Rozkazy: "otworz_bramke", "zamknij_bramke", "decyzja <ticket> otworz|odmowa", ...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BramkaBiletowa
{
    public enum Protokol { Obvolio, Base, Wiznet }

    public sealed class SterownikBramki : IDisposable
    {
        private readonly object m_blokada = new object();
        private readonly TcpListener m_listener;
        private readonly List<string> m_rozkazy = new List<string>();
        private readonly Queue<string> m_kody = new Queue<string>();
        private readonly Queue<string> m_karty = new Queue<string>();
        private int m_iPrzejscia;
        private volatile bool m_bKoniec;

        public Protokol Protokol { get; private set; }
        public int Port { get; private set; }

        /// <summary>Service mode (Obvolio's aktualny_tryb).</summary>
        public bool TrybSerwisowy { get; set; }

        /// <summary>Reader number of a Base controller (the output port in the code's settings, default 14000).</summary>
        public int NumerCzytnika { get; set; }

        /// <summary>Called with each command as it is taken (the program prints them).</summary>
        public Action<string> PoRozkazie { get; set; }

        internal object Blokada { get { return m_blokada; } }

        public SterownikBramki(Protokol p_protokol, int p_iPort = 0)
        {
            Protokol = p_protokol;
            NumerCzytnika = 14000;
            m_listener = new TcpListener(IPAddress.Loopback, p_iPort);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            new Thread(Przyjmuj) { IsBackground = true, Name = "BramkaBiletowa" }.Start();
        }

        /// <summary>A ticket held to the bar-code scanner (Wiznet: at the exit reader when p_bWyjscie).</summary>
        public void PokazKod(string p_strKod, bool p_bWyjscie = false)
        {
            lock (m_blokada) m_kody.Enqueue((p_bWyjscie ? "<" : ">") + p_strKod);
        }

        /// <summary>Base: the reader reports a pass of this ticket that was not finished (the person turned back).</summary>
        public void PokazNiedokonczonePrzejscie(string p_strKod)
        {
            lock (m_blokada) m_kody.Enqueue("!" + p_strKod);
        }

        /// <summary>A card swiped at the magnetic card reader.</summary>
        public void PokazKarte(string p_strKarta)
        {
            lock (m_blokada) m_karty.Enqueue(p_strKarta);
        }

        /// <summary>A person went through the turnstile (Obvolio's pass counter).</summary>
        public void Przejscie()
        {
            lock (m_blokada) m_iPrzejscia++;
        }

        /// <summary>Commands taken so far, in order.</summary>
        public List<string> Rozkazy
        {
            get { lock (m_blokada) return new List<string>(m_rozkazy); }
        }

        /// <summary>Waits until a command starting with p_strPoczatek has been taken; false after p_iMs.</summary>
        public bool CzekajNa(string p_strPoczatek, int p_iMs)
        {
            DateTime koniec = DateTime.Now.AddMilliseconds(p_iMs);
            lock (m_blokada)
            {
                while (!m_rozkazy.Exists(r => r.StartsWith(p_strPoczatek, StringComparison.Ordinal)))
                {
                    int iZostalo = (int)(koniec - DateTime.Now).TotalMilliseconds;
                    if (iZostalo <= 0) return false;
                    Monitor.Wait(m_blokada, iZostalo);
                }
                return true;
            }
        }

        internal void Zapisz(string p_strRozkaz)
        {
            lock (m_blokada)
            {
                m_rozkazy.Add(p_strRozkaz);
                Monitor.PulseAll(m_blokada);
            }
            Action<string> po = PoRozkazie;
            if (po != null) po(p_strRozkaz);
        }

        /// <summary>Next shown code, or null; the marker says the reader (">" entry, "<" exit) or an unfinished pass ("!").</summary>
        internal string WezKod()
        {
            lock (m_blokada) return m_kody.Count > 0 ? m_kody.Dequeue() : null;
        }

        private void Przyjmuj()
        {
            while (!m_bKoniec)
            {
                TcpClient klient;
                try { klient = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() =>
                {
                    try
                    {
                        using (klient)
                        {
                            NetworkStream strumien = klient.GetStream();
                            if (Protokol == Protokol.Base) ProtokolBase.Obsluz(this, strumien);
                            else ObsluzTekst(strumien);
                        }
                    }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>Obvolio and Wiznet: commands one a line (CR, or CR LF), answered in the same protocol.</summary>
        private void ObsluzTekst(NetworkStream p_strumien)
        {
            var linia = new List<byte>();
            int b;
            while ((b = p_strumien.ReadByte()) >= 0)
            {
                if (b == '\n') continue;
                if (b != '\r') { linia.Add((byte)b); continue; }
                string strRozkaz = Encoding.UTF8.GetString(linia.ToArray());
                linia.Clear();
                string strOdpowiedz = Protokol == Protokol.Obvolio ? OdpowiedzObvolio(strRozkaz.TrimStart('`')) : OdpowiedzWiznet(strRozkaz);
                if (strOdpowiedz == null) continue;
                byte[] bajty = Encoding.UTF8.GetBytes(strOdpowiedz + (Protokol == Protokol.Obvolio ? "\r" : "\r\n"));
                p_strumien.Write(bajty, 0, bajty.Length);
            }
        }

        private string OdpowiedzObvolio(string p_strRozkaz)
        {
            if (p_strRozkaz == "scanner_get")
            {
                string strKod = WezKod();
                return "!scanner_get" + (strKod == null ? string.Empty : strKod.Substring(1));
            }
            if (p_strRozkaz == "reader_get")
            {
                string strKarta;
                lock (m_blokada) strKarta = m_karty.Count > 0 ? m_karty.Dequeue() : string.Empty;
                return "!reader_get" + strKarta;
            }
            if (p_strRozkaz == "liczba_przejsc")
            {
                int iPrzejscia;
                lock (m_blokada) { iPrzejscia = m_iPrzejscia; m_iPrzejscia = 0; }
                return "!liczba_przejsc" + iPrzejscia;
            }
            Zapisz(p_strRozkaz);
            switch (p_strRozkaz)
            {
                case "aktualny_tryb":
                    return TrybSerwisowy ? "aktualny_tryb_SERWISOWY" : "aktualny_tryb_NORMALNY";
                case "pozycja_serwisowa":
                    TrybSerwisowy = true;
                    return "pozycja_serwisowa_ok";
                case "praca_normalna":
                    TrybSerwisowy = false;
                    return "praca_normalna_ok";
                case "otworz_bramke":
                case "zamknij_bramke":
                    return p_strRozkaz + "_ok";
                case "reset_system":
                    return "Trwa resetowanie...";
            }
            if (p_strRozkaz.StartsWith("set_adr", StringComparison.Ordinal)) return "MASKA: 255.255.255.0";
            if (p_strRozkaz.StartsWith("lcd_sendset", StringComparison.Ordinal)) return "lcd_sendset_ok";
            if (p_strRozkaz.StartsWith("reader_sendset", StringComparison.Ordinal)) return "reader_sendset_ok";
            return "?";
        }

        private string OdpowiedzWiznet(string p_strRozkaz)
        {
            if (p_strRozkaz == "send")
            {
                string strKod = WezKod();
                if (strKod == null) return "NOTHING";
                return "@10 READ @" + (strKod[0] == '<' ? "200 2" : "100 1") + "-" + strKod.Substring(1) + ":" + DateTime.Now.ToString("HHmmss");
            }
            Zapisz(p_strRozkaz);
            if (p_strRozkaz.StartsWith("`", StringComparison.Ordinal)) return null;
            if (p_strRozkaz == "counters") return "0 0";
            if (p_strRozkaz == "clear" || p_strRozkaz.StartsWith("relayT", StringComparison.Ordinal)) return "OK";
            return "ERROR";
        }

        public void Dispose()
        {
            m_bKoniec = true;
            m_listener.Stop();
        }
    }
}
