// Stand-in for Microsoft SQL Server (part of the catalog): server-side traces, as S4HdbStart's profiler uses
// them: sp_trace_create/sp_trace_setevent/sp_trace_setfilter/sp_trace_setstatus (sys.traces lists them),
// each batch and RPC written to the trace file (a line of JSON per event) while its trace runs, and
// fn_trace_gettable reading the file back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        sealed class DefinicjaSladu
        {
            public int Id;
            public string Plik;
            public int Status;
            public readonly HashSet<int> Zdarzenia = new HashSet<int>();
            public readonly List<(int kolumna, int logiczny, int porownanie, object wartosc)> Filtry = new List<(int, int, int, object)>();
        }

        sealed class RejestrSladow
        {
            public readonly Dictionary<int, DefinicjaSladu> Slady = new Dictionary<int, DefinicjaSladu>();
            public int Ostatni = 1;
        }

        static readonly ConditionalWeakTable<Serwer, RejestrSladow> s_dSlady = new ConditionalWeakTable<Serwer, RejestrSladow>();

        sealed class ZdarzenieSladu
        {
            public int EventClass { get; set; }
            public string TextData { get; set; }
            public string ApplicationName { get; set; }
            public string DatabaseName { get; set; }
            public string LoginName { get; set; }
            public string HostName { get; set; }
            public int SPID { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
            public long Duration { get; set; }
        }

        public static void Slad(Sesja sesja, string tekst, DateTime poczatek, TimeSpan trwanie)
        {
            RejestrSladow r = s_dSlady.GetOrCreateValue(sesja.Serwer);
            List<DefinicjaSladu> dzialajace;
            lock (r) dzialajace = r.Slady.Values.Where(d => d.Status == 1 && (d.Zdarzenia.Contains(10) || d.Zdarzenia.Contains(12))).ToList();
            if (dzialajace.Count == 0) return;
            // The event class depends only on whether the text starts with "exec ", so a plain
            // batch that begins with exec is written under the same class as an RPC; SQL Server
            // picks the class by how the request was sent.
            ZdarzenieSladu z = new ZdarzenieSladu
            {
                EventClass = (tekst ?? "").StartsWith("exec ", StringComparison.OrdinalIgnoreCase) ? 10 : 12,
                TextData = tekst,
                ApplicationName = sesja.Aplikacja,
                DatabaseName = sesja.Baza,
                LoginName = sesja.Login,
                HostName = sesja.Host,
                SPID = sesja.Spid,
                StartTime = poczatek,
                EndTime = poczatek + trwanie,
                Duration = (long)(trwanie.TotalMilliseconds * 1000),
            };
            string linia = JsonSerializer.Serialize(z) + "\n";
            foreach (DefinicjaSladu d in dzialajace)
                if (d.Zdarzenia.Contains(z.EventClass) && Przepuszcza(d, z))
                    lock (d) File.AppendAllText(d.Plik, linia);
        }

        static bool Przepuszcza(DefinicjaSladu d, ZdarzenieSladu z)
        {
            bool wynik = true;
            foreach (var f in d.Filtry)
            {
                object v = f.kolumna == 1 ? z.TextData : f.kolumna == 8 ? z.HostName : f.kolumna == 10 ? z.ApplicationName : f.kolumna == 11 ? z.LoginName
                    : f.kolumna == 35 ? z.DatabaseName : f.kolumna == 12 ? (object)z.SPID : f.kolumna == 13 ? (object)z.Duration : null;
                bool t;
                string a = Convert.ToString(v, Inv) ?? "", b = Convert.ToString(f.wartosc, Inv) ?? "";
                switch (f.porownanie)
                {
                    case 0: t = string.Equals(a, b, StringComparison.OrdinalIgnoreCase); break;
                    case 1: t = !string.Equals(a, b, StringComparison.OrdinalIgnoreCase); break;
                    case 6: t = Podobne(a, b); break;
                    case 7: t = !Podobne(a, b); break;
                    default:
                        double x = double.TryParse(a, System.Globalization.NumberStyles.Float, Inv, out double xa) ? xa : 0;
                        double y = double.TryParse(b, System.Globalization.NumberStyles.Float, Inv, out double yb) ? yb : 0;
                        t = f.porownanie == 2 ? x > y : f.porownanie == 3 ? x < y : f.porownanie == 4 ? x >= y : x <= y;
                        break;
                }
                wynik = f.logiczny == 1 ? wynik || t : wynik && t;
            }
            return wynik;
        }

        static bool Podobne(string tekst, string wzorzec)
        {
            string re = "^" + Regex.Escape(wzorzec).Replace("%", ".*").Replace("_", ".") + "$";
            return Regex.IsMatch(tekst, re, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        static int UtworzSlad(Sesja sesja, ParametrRpc idWyjscie, object[] a)
        {
            string plik = Serwer.Sciezka(Convert.ToString(a[2], Inv) ?? "") + ".trc";
            if (plik == ".trc" || File.Exists(plik) || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(plik)))) return 12;
            File.WriteAllText(plik, "");
            RejestrSladow r = s_dSlady.GetOrCreateValue(sesja.Serwer);
            DefinicjaSladu d;
            lock (r)
            {
                d = new DefinicjaSladu { Id = ++r.Ostatni, Plik = plik };
                r.Slady[d.Id] = d;
            }
            // max_size and the rollover option are only recorded here. The file is never limited
            // or rolled over, and event_count stays 0, whereas SQL Server enforces the size and
            // counts the events.
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
                Sql(m, "INSERT INTO __k_slady (id, status, path, max_size, max_files, is_rowset, is_rollover, is_shutdown, is_default, buffer_count, buffer_size, start_time, event_count, dropped_event_count) "
                    + "VALUES (@p0, 0, @p1, @p2, 0, 0, @p3, 0, 0, 2, 1024, @p4, 0, 0)", d.Id, Convert.ToString(a[2], Inv) + ".trc", a[3] ?? 5L, (Calkowita(a[1]) & 2) != 0, Teraz());
            if (idWyjscie != null) idWyjscie.Wartosc = d.Id;
            return 0;
        }

        static DefinicjaSladu ZnajdzSlad(Sesja sesja, object id)
        {
            RejestrSladow r = s_dSlady.GetOrCreateValue(sesja.Serwer);
            lock (r) return id != null && r.Slady.TryGetValue((int)Calkowita(id), out DefinicjaSladu d) ? d : null;
        }

        static int ZdarzenieSladuWlacz(Sesja sesja, object[] a)
        {
            DefinicjaSladu d = ZnajdzSlad(sesja, a[0]);
            if (d == null) return 9;
            lock (d)
            {
                // The column argument is ignored, so every event carries the same fixed set of
                // columns; SQL Server records only the columns switched on for that event.
                if (Calkowita(a[3] ?? 1L) != 0) d.Zdarzenia.Add((int)Calkowita(a[1]));
                else d.Zdarzenia.Remove((int)Calkowita(a[1]));
            }
            return 0;
        }

        static int FiltrSladu(Sesja sesja, object[] a)
        {
            DefinicjaSladu d = ZnajdzSlad(sesja, a[0]);
            if (d == null) return 9;
            lock (d) d.Filtry.Add(((int)Calkowita(a[1]), (int)Calkowita(a[2]), (int)Calkowita(a[3]), a[4]));
            return 0;
        }

        static int StanSladu(Sesja sesja, object[] a)
        {
            DefinicjaSladu d = ZnajdzSlad(sesja, a[0]);
            if (d == null) return 9;
            int stan = (int)Calkowita(a[1]);
            if (stan == 2 && d.Status == 1) return 9;
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
            {
                if (stan == 2)
                {
                    RejestrSladow r = s_dSlady.GetOrCreateValue(sesja.Serwer);
                    lock (r) r.Slady.Remove(d.Id);
                    Sql(m, "DELETE FROM __k_slady WHERE id = @p0", d.Id);
                }
                else
                {
                    d.Status = stan;
                    Sql(m, "UPDATE __k_slady SET status = @p1 WHERE id = @p0", d.Id, stan);
                }
            }
            return 0;
        }

        /// <summary>fn_trace_gettable(file, count): the trace file's events in a temp table.</summary>
        static string TabelaSladu(Sesja sesja, IList<object> argumenty)
        {
            // Only the file argument is read. The number of rollover files that SQL Server takes
            // as the second argument is ignored in this stub.
            string plik = Serwer.Sciezka(argumenty.Count > 0 ? Convert.ToString(argumenty[0], Inv) : null);
            if (plik == null || !File.Exists(plik))
                throw new BladSql(567, "File '" + plik + "' either does not exist or is not a recognizable trace file. Or there was an error opening the file.");
            string tabela = TabelaFunkcji(sesja, "TextData nvarchar(-1), DatabaseID int, HostName nvarchar(256), ApplicationName nvarchar(256), LoginName nvarchar(256), "
                + "SPID int, Duration bigint, StartTime datetime, EndTime datetime, Reads bigint, Writes bigint, CPU int, EventClass int, DatabaseName nvarchar(256)");
            string[] linie;
            using (FileStream fs = new FileStream(plik, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader sr = new StreamReader(fs))
                linie = sr.ReadToEnd().Split('\n');
            string master = Master(sesja.Polaczenie);
            foreach (string l in linie)
            {
                if (l.Trim().Length == 0) continue;
                ZdarzenieSladu z;
                try { z = JsonSerializer.Deserialize<ZdarzenieSladu>(l); }
                catch (JsonException) { continue; }
                // Reads, Writes and CPU are always written as 0 here, unlike the measured values
                // SQL Server records.
                Sql(sesja.Polaczenie, "INSERT INTO temp." + Q(tabela) + " VALUES (@p0, (SELECT database_id FROM " + master + ".__k_bazy WHERE name = @p3), @p1, @p2, @p4, @p5, @p6, @p7, @p8, 0, 0, 0, @p9, @p3)",
                    z.TextData, z.HostName, z.ApplicationName, z.DatabaseName, z.LoginName, z.SPID, z.Duration,
                    z.StartTime.ToString(Wartosci.FormatDaty, Inv), z.EndTime.ToString(Wartosci.FormatDaty, Inv), z.EventClass);
            }
            return tabela;
        }
    }
}
