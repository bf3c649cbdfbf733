// Stand-in for Microsoft SQL Server (part of the T-SQL executor): application locks (sp_getapplock,
// sp_releaseapplock, APPLOCK_MODE, APPLOCK_TEST), held by a session or by its transaction, server-wide
// per database and resource.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace SqlServerZastepczy
{
    public sealed partial class Sesja
    {
        sealed class BlokadaAplikacji
        {
            public Sesja Wlasciciel;
            public bool Transakcji;
            public string Tryb;
            public int Ile;
        }

        static readonly Dictionary<string, List<BlokadaAplikacji>> m_dBlokady = new Dictionary<string, List<BlokadaAplikacji>>(StringComparer.OrdinalIgnoreCase);

        string KluczBlokady(string zasob) { return Baza + "|" + zasob; }

        static readonly string[] m_tTryby = { "IntentShared", "Shared", "Update", "IntentExclusive", "Exclusive" };
        /// <summary>Lock compatibility (rows and columns in the order of m_tTryby).</summary>
        static readonly bool[,] m_tZgodnosc =
        {
            { true, true, true, true, false },
            { true, true, true, false, false },
            { true, true, false, false, false },
            { true, false, false, true, false },
            { false, false, false, false, false },
        };

        static bool Zgodne(string a, string b) { return m_tZgodnosc[Array.IndexOf(m_tTryby, a), Array.IndexOf(m_tTryby, b)]; }

        static string Tryb(string t)
        {
            foreach (string n in m_tTryby)
                if (string.Equals(n, t, StringComparison.OrdinalIgnoreCase)) return n;
            return null;
        }

        static string Argument(IList<ParametrRpc> a, string nazwa, int pozycja)
        {
            ParametrRpc p = a.FirstOrDefault(x => string.Equals(x.Nazwa, nazwa, StringComparison.OrdinalIgnoreCase))
                ?? (pozycja < a.Count && string.IsNullOrEmpty(a[pozycja].Nazwa) ? a[pozycja] : null);
            return p == null || Wartosci.CzyNull(p.Wartosc) ? null : Funkcje.Tekst(p.Wartosc);
        }

        /// <summary>sp_getapplock: 0 granted, 1 granted after waiting, -1 timed out, -999 a wrong call.</summary>
        int WezBlokade(IList<ParametrRpc> a)
        {
            string zasob = Argument(a, "@Resource", 0);
            string tryb = Tryb(Argument(a, "@LockMode", 1));
            bool transakcji = !string.Equals(Argument(a, "@LockOwner", 2) ?? "Transaction", "Session", StringComparison.OrdinalIgnoreCase);
            // When @LockTimeout is missing, this stub waits without limit. SQL Server instead uses
            // the session's @@LOCK_TIMEOUT. This stub also never detects deadlocks, so SQL
            // Server's -2 and -3 results never come from this method.
            int czas = int.TryParse(Argument(a, "@LockTimeout", 3), out int t) ? t : -1;
            if (zasob == null || tryb == null) return -999;
            if (transakcji && TrancountWidoczny == 0)
                throw new BladSql(1223, "Cannot obtain the application lock: the lock owner is the transaction and no transaction is open.");
            string klucz = KluczBlokady(zasob);
            DateTime koniec = czas < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(czas);
            bool czekano = false;
            lock (m_dBlokady)
            {
                while (true)
                {
                    if (!m_dBlokady.TryGetValue(klucz, out List<BlokadaAplikacji> l)) m_dBlokady[klucz] = l = new List<BlokadaAplikacji>();
                    if (l.All(b => b.Wlasciciel == this || Zgodne(b.Tryb, tryb)))
                    {
                        BlokadaAplikacji moja = l.FirstOrDefault(b => b.Wlasciciel == this && b.Transakcji == transakcji && b.Tryb == tryb);
                        if (moja == null) l.Add(moja = new BlokadaAplikacji { Wlasciciel = this, Transakcji = transakcji, Tryb = tryb });
                        moja.Ile++;
                        return czekano ? 1 : 0;
                    }
                    TimeSpan zostalo = koniec - DateTime.Now;
                    if (zostalo <= TimeSpan.Zero || m_bPrzerwij) return -1;
                    czekano = true;
                    Monitor.Wait(m_dBlokady, zostalo > TimeSpan.FromMilliseconds(200) ? TimeSpan.FromMilliseconds(200) : zostalo);
                }
            }
        }

        /// <summary>sp_releaseapplock: 0 released, -999 (with error 1223) when not held.</summary>
        int ZwolnijBlokade(IList<ParametrRpc> a, Ramka r)
        {
            string zasob = Argument(a, "@Resource", 0);
            bool transakcji = !string.Equals(Argument(a, "@LockOwner", 1) ?? "Transaction", "Session", StringComparison.OrdinalIgnoreCase);
            lock (m_dBlokady)
            {
                if (zasob != null && m_dBlokady.TryGetValue(KluczBlokady(zasob), out List<BlokadaAplikacji> l))
                {
                    BlokadaAplikacji b = l.LastOrDefault(x => x.Wlasciciel == this && x.Transakcji == transakcji);
                    if (b != null)
                    {
                        if (--b.Ile == 0) l.Remove(b);
                        Monitor.PulseAll(m_dBlokady);
                        return 0;
                    }
                }
            }
            Zglos(new BladSql(1223, "Cannot release the application lock (Database Principal: 'public', Resource: '" + zasob
                + "') because it is not currently held."), r);
            return -999;
        }

        /// <summary>APPLOCK_MODE: the strongest mode this session holds on a resource, or NoLock.</summary>
        public string TrybBlokady(string zasob, string wlasciciel)
        {
            bool transakcji = !string.Equals(wlasciciel ?? "Transaction", "Session", StringComparison.OrdinalIgnoreCase);
            lock (m_dBlokady)
            {
                if (zasob == null || !m_dBlokady.TryGetValue(KluczBlokady(zasob), out List<BlokadaAplikacji> l)) return "NoLock";
                // Only one held mode is returned: the one that comes last in m_tTryby. SQL Server
                // can also report the combined modes SharedIntentExclusive and
                // UpdateIntentExclusive, which this stub never returns.
                BlokadaAplikacji b = l.Where(x => x.Wlasciciel == this && x.Transakcji == transakcji)
                    .OrderByDescending(x => Array.IndexOf(m_tTryby, x.Tryb)).FirstOrDefault();
                return b?.Tryb ?? "NoLock";
            }
        }

        /// <summary>APPLOCK_TEST: 1 when the lock could be granted to this session now.</summary>
        public bool TestBlokady(string zasob, string tryb)
        {
            // Unlike SQL Server's APPLOCK_TEST, this stub takes no lock owner argument. The
            // session's own locks of either owner never count as a conflict.
            tryb = Tryb(tryb);
            lock (m_dBlokady)
            {
                if (zasob == null || tryb == null) return false;
                return !m_dBlokady.TryGetValue(KluczBlokady(zasob), out List<BlokadaAplikacji> l) || l.All(b => b.Wlasciciel == this || Zgodne(b.Tryb, tryb));
            }
        }

        /// <summary>Locks of the transaction go when it ends; all of the session's go when it closes.</summary>
        void ZwolnijBlokady(bool tylkoTransakcji)
        {
            lock (m_dBlokady)
            {
                foreach (List<BlokadaAplikacji> l in m_dBlokady.Values) l.RemoveAll(b => b.Wlasciciel == this && (b.Transakcji || !tylkoTransakcji));
                Monitor.PulseAll(m_dBlokady);
            }
        }
    }
}
