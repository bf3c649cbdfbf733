// Stand-in for Microsoft SQL Server's TDS endpoint: one client connection. Login first; then a reader thread
// takes the client's messages (an attention at once, the rest queued) and this thread answers them in order:
// SQL batch, RPC, transaction manager request.
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerZastepczy.Tds
{
    internal sealed class Polaczenie
    {
        private static int s_spid = 50;

        private readonly TcpClient m_klient;
        private readonly Serwer m_serwer;
        private readonly CzytnikPakietow m_czytnik;
        private readonly PisarzPakietow m_pisarz;
        private readonly BlockingCollection<Wiadomosc> m_kolejka = new BlockingCollection<Wiadomosc>();
        private readonly object m_zamek = new object();
        private int m_wToku;            // requests queued or running
        private bool m_przerwano;       // an attention came while a request ran: acknowledge it after
        private Sesja m_sesja;
        private string m_bazaLogowania;
        private long m_transakcja;      // descriptor of the last transaction begun by a TM request

        public Polaczenie(TcpClient p_klient, Serwer p_serwer)
        {
            m_klient = p_klient;
            m_serwer = p_serwer;
            m_klient.NoDelay = true;
            NetworkStream strumien = p_klient.GetStream();
            m_czytnik = new CzytnikPakietow(strumien);
            m_pisarz = new PisarzPakietow(strumien, Interlocked.Increment(ref s_spid));
        }

        public void Obsluz()
        {
            try
            {
                if (!Zaloguj()) return;
                new Thread(CzytajZadania) { IsBackground = true, Name = "TDS reader" }.Start();
                foreach (Wiadomosc w in m_kolejka.GetConsumingEnumerable())
                {
                    Wykonaj(w);
                    lock (m_zamek)
                    {
                        if (--m_wToku == 0 && m_przerwano)
                        {
                            m_przerwano = false;
                            PotwierdzPrzerwanie();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (!m_pisarz.Zerwane && !(e is System.IO.IOException)) Console.Error.WriteLine("TDS connection ended: " + e);
            }
            finally
            {
                m_klient.Close();
                if (m_sesja != null)
                {
                    try { m_sesja.Zamknij(); }
                    catch (Exception e) { Console.Error.WriteLine("Session close: " + e.Message); }
                }
            }
        }

        /// <summary>PRELOGIN and LOGIN7; false when the login failed (its error sent) or the client left.</summary>
        private bool Zaloguj()
        {
            Wiadomosc w = m_czytnik.Czytaj();
            if (w != null && w.Typ == TypPakietu.PreLogin)
            {
                m_pisarz.Zacznij(TypPakietu.Odpowiedz);
                Logowanie.PiszPreLogin(m_pisarz);
                m_pisarz.Zakoncz();
                w = m_czytnik.Czytaj();
            }
            if (w == null || w.Typ != TypPakietu.Logowanie) return false;

            m_pisarz.Zacznij(TypPakietu.Odpowiedz);
            Odbiorca odbiorca = new Odbiorca(m_pisarz);
            Logowanie.Dane dane = null;
            odbiorca.Wykonaj(() =>
            {
                dane = Logowanie.Czytaj(w.Dane);
                m_sesja = m_serwer.Zaloguj(dane.Login, dane.Haslo, dane.Baza, dane.Aplikacja, dane.Host);
            });
            if (m_sesja == null)
            {
                odbiorca.ZakonczWsad();
                m_pisarz.Zakoncz();
                return false;
            }
            m_bazaLogowania = m_sesja.Baza;
            Logowanie.Potwierdz(odbiorca, m_pisarz, m_sesja.Baza, dane.RozmiarPakietu);
            odbiorca.ZakonczWsad();
            m_pisarz.Zakoncz();
            m_pisarz.RozmiarPakietu = dane.RozmiarPakietu;
            return true;
        }

        private void CzytajZadania()
        {
            try
            {
                Wiadomosc w;
                while ((w = m_czytnik.Czytaj()) != null)
                {
                    lock (m_zamek)
                    {
                        if (w.Typ == TypPakietu.Przerwanie)
                        {
                            if (m_wToku == 0) PotwierdzPrzerwanie();
                            else if (!m_przerwano)
                            {
                                m_przerwano = true;
                                try { m_sesja.Przerwij(); }
                                catch (Exception e) { Console.Error.WriteLine("Attention: " + e.Message); }
                            }
                            continue;
                        }
                        m_wToku++;
                    }
                    m_kolejka.Add(w);
                }
            }
            catch (Exception)
            {
                // The connection broke: the answering thread ends with the queue.
            }
            finally
            {
                m_kolejka.CompleteAdding();
            }
        }

        private void PotwierdzPrzerwanie()
        {
            m_pisarz.Zacznij(TypPakietu.Odpowiedz);
            new Odbiorca(m_pisarz).PotwierdzPrzerwanie();
            m_pisarz.Zakoncz();
        }

        private void Wykonaj(Wiadomosc w)
        {
            m_pisarz.Zacznij(TypPakietu.Odpowiedz);
            Odbiorca odbiorca = new Odbiorca(m_pisarz);
            // RESETCONNECTION (0x08) or RESETCONNECTIONSKIPTRAN (0x10): a pooled connection taken again. The session
            // stays; it goes back to the login's database, as the client now assumes.
            if ((w.Status & 0x18) != 0)
            {
                // On a reset SQL Server also drops the session's temporary tables and SET options;
                // this stub only acknowledges the reset and restores the login database.
                odbiorca.Srodowisko(18, new byte[0], new byte[0]);
                if (!string.Equals(m_sesja.Baza, m_bazaLogowania, StringComparison.OrdinalIgnoreCase))
                {
                    try { m_sesja.ZmienBaze(m_bazaLogowania, odbiorca); }
                    catch (Exception e) { if (m_pisarz.Zerwane) throw; Console.Error.WriteLine("Reset: " + e.Message); }
                }
            }
            switch (w.Typ)
            {
                case TypPakietu.Wsad:
                    odbiorca.Wykonaj(() =>
                    {
                        Bufor b = new Bufor(w.Dane);
                        b.PominNaglowki();
                        m_sesja.WykonajWsad(b.ResztaUnicode(), odbiorca);
                    });
                    odbiorca.ZakonczWsad();
                    break;
                case TypPakietu.Rpc:
                    Rpc.Wykonaj(w.Dane, m_sesja, odbiorca);
                    break;
                case TypPakietu.Transakcja:
                    odbiorca.Wykonaj(() => Transakcja(new Bufor(w.Dane), odbiorca));
                    odbiorca.ZakonczWsad();
                    break;
                default:
                    // Bulk load messages (type 0x07), which SQL Server takes, end here with error
                    // 8009 like any other type not handled above.
                    odbiorca.Komunikat(8009, 1, 16, "The stand-in SQL Server does not take TDS messages of type 0x" + w.Typ.ToString("X2") + ".", "", 0);
                    odbiorca.ZakonczWsad();
                    break;
            }
            m_pisarz.Zakoncz();
        }

        /// <summary>Transaction manager request: begin (5), commit (7), rollback (8), save (9).</summary>
        private void Transakcja(Bufor b, Odbiorca p_odbiorca)
        {
            b.PominNaglowki();
            int zadanie = b.UShort();
            switch (zadanie)
            {
                case 5:
                    // SQL Server applies the requested isolation level to the new transaction;
                    // this stub reads the byte and ignores it.
                    b.Bajt();   // isolation level: SQLite has one
                    NazwaTransakcji(b, 0);
                    Rozpocznij(p_odbiorca);
                    break;
                case 7:
                case 8:
                    string nazwa = NazwaTransakcji(b, 1);
                    int flagi = b.Koniec ? 0 : b.Bajt();
                    if (zadanie == 8 && nazwa.Length > 0)
                    {
                        m_sesja.WykonajWsad("ROLLBACK TRANSACTION " + Nawias(nazwa), p_odbiorca);
                        break;
                    }
                    if (zadanie == 7) m_sesja.Zatwierdz();
                    else m_sesja.Wycofaj();
                    p_odbiorca.Transakcja((byte)(zadanie == 7 ? 9 : 10), m_transakcja);
                    if ((flagi & 0x01) != 0)
                    {
                        if (!b.Koniec) { b.Bajt(); NazwaTransakcji(b, 0); }
                        Rozpocznij(p_odbiorca);
                    }
                    break;
                case 9:
                    m_sesja.WykonajWsad("SAVE TRANSACTION " + Nawias(NazwaTransakcji(b, 0)), p_odbiorca);
                    break;
                default:
                    // SQL Server also serves the distributed-transaction requests (0, 1 and 6); in
                    // this stub they fail with error 8009.
                    throw new BladSql(8009, "The stand-in SQL Server does not take transaction manager requests of type " + zadanie + ".");
            }
        }

        private void Rozpocznij(Odbiorca p_odbiorca)
        {
            m_sesja.RozpocznijTransakcje();
            p_odbiorca.Transakcja(8, ++m_transakcja);
        }

        /// <summary>A transaction name: its length byte counts characters or (as SqlClient writes it) bytes;
        /// the bytes left in the request tell which.</summary>
        private static string NazwaTransakcji(Bufor b, int p_poNazwie)
        {
            int n = b.Bajt();
            int bajty = b.Pozostalo - p_poNazwie >= 2 * n ? 2 * n : n;
            return b.Unicode(bajty / 2);
        }

        private static string Nawias(string p_nazwa)
        {
            return "[" + p_nazwa.Replace("]", "]]") + "]";
        }
    }
}
