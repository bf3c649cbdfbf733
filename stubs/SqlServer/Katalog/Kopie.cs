// Stand-in for Microsoft SQL Server (part of the catalog): BACKUP DATABASE … TO DISK (a copy of the
// database's SQLite file made with SQLite's backup API; its options accepted), RESTORE DATABASE … FROM DISK
// (the copy brought back into the live database, or into a new one; MOVE, REPLACE, RECOVERY accepted) and
// RESTORE FILELISTONLY, with SQL Server's errors (3201, 3241, 3154, 3234, then 3013).
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        /// <summary>The first error goes out as a message, the second (3013 … is terminating abnormally) ends the statement.</summary>
        static BladSql BladKopii(IOdbiorca odbiorca, int numer, string tekst, string instrukcja)
        {
            odbiorca?.Komunikat(numer, 1, 16, tekst, "", 1);
            return new BladSql(3013, instrukcja + " is terminating abnormally.");
        }

        /// <summary>The file of a backup device: a bare name goes to the server's Backup folder.</summary>
        static string PlikKopii(Sesja sesja, IList<DeviceInfo> urzadzenia, string instrukcja, IOdbiorca odbiorca)
        {
            // Only the first device is used, so a backup striped over several TO DISK files lands
            // in one file, where SQL Server spreads it over all of them.
            DeviceInfo d = urzadzenia.FirstOrDefault();
            if (d == null || d.DeviceType != DeviceType.Disk || d.PhysicalDevice == null)
                throw new BladSql(50000, "Stand-in: " + instrukcja + " supports only DISK = 'file'.");
            string plik = Serwer.Sciezka(WartoscTekst(d.PhysicalDevice, sesja) ?? "");
            if (!Path.IsPathRooted(plik))
            {
                string katalog = Path.Combine(sesja.Serwer.KatalogDanych, "Backup");
                Directory.CreateDirectory(katalog);
                plik = Path.Combine(katalog, plik);
            }
            return plik;
        }

        static void Kopia(BackupDatabaseStatement s, Sesja sesja, IOdbiorca odbiorca)
        {
            const string instrukcja = "BACKUP DATABASE";
            Serwer serwer = sesja.Serwer;
            string nazwa = WartoscTekst(s.DatabaseName, sesja);
            if (SQLitePCL.raw.sqlite3_get_autocommit(sesja.Polaczenie.Handle) == 0)
                throw BladKopii(odbiorca, 3021, "Cannot perform a backup or restore operation within a transaction.", instrukcja);
            string zrodlo = serwer.SciezkaBazy(nazwa);
            if (zrodlo == null)
                throw BladKopii(odbiorca, 911, "Database '" + nazwa + "' does not exist. Make sure that the name is entered correctly.", instrukcja);
            string plik = PlikKopii(sesja, s.Devices, instrukcja, odbiorca);
            string katalog = Path.GetDirectoryName(plik);
            if (katalog == null || !Directory.Exists(katalog))
                throw BladKopii(odbiorca, 3201, "Cannot open backup device '" + plik + "'. Operating system error 3(The system cannot find the path specified.).", instrukcja);
            Stopwatch sw = Stopwatch.StartNew();
            string tymczasowy = plik + ".tmp";
            long strony;
            (string, string) dane, dziennik;
            try
            {
                UsunPliki(tymczasowy);
                using (SqliteConnection z = serwer.Otworz(zrodlo))
                using (SqliteConnection c = serwer.Otworz(tymczasowy))
                {
                    z.BackupDatabase(c);
                    Sql(c, "PRAGMA journal_mode = DELETE");
                    // Of the WITH options only NAME is read; DIFFERENTIAL, COPY_ONLY, COMPRESSION
                    // and the rest are ignored, so every backup is a full copy.
                    string nazwaKopii = s.Options.FirstOrDefault(o => o.OptionKind == BackupOptionKind.Name)?.Value is ScalarExpression v ? WartoscTekst(v, sesja) : null;
                    Sql(c, "INSERT OR REPLACE INTO __k_meta VALUES ('kopia_data', @p0), ('kopia_nazwa', @p1)", Teraz(), nazwaKopii ?? nazwa + "-Full Database Backup");
                    strony = Calkowita(Skalar(c, "PRAGMA page_count"));
                    (dane, dziennik) = PlikiKopii(c, nazwa);
                }
                // The file is always replaced, whereas SQL Server by default (NOINIT) appends the
                // new backup set to the file.
                File.Move(tymczasowy, plik, true);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                UsunPliki(tymczasowy);
                throw BladKopii(odbiorca, 3201, "Cannot open backup device '" + plik + "'. Operating system error 5(Access is denied.).", instrukcja);
            }
            Przetworzone(odbiorca, instrukcja, nazwa, dane.Item1, dziennik.Item1, strony, sw.Elapsed);
        }

        /// <summary>Logical names and paths of the data and log files kept in a database (or its copy).</summary>
        static ((string, string) dane, (string, string) dziennik) PlikiKopii(SqliteConnection c, string nazwa)
        {
            Dictionary<string, string> m = Wiersze(c, "SELECT klucz, wartosc FROM __k_meta").ToDictionary(w => (string)w[0], w => w[1] as string);
            Func<string, string, string> w_ = (k, d) => m.TryGetValue(k, out string v) && v != null ? v : d;
            return ((w_("plik_dane", nazwa), w_("plik_dane_sciezka", nazwa + ".mdf")), (w_("plik_dziennik", nazwa + "_log"), w_("plik_dziennik_sciezka", nazwa + "_log.ldf")));
        }

        static void Przetworzone(IOdbiorca odbiorca, string instrukcja, string baza, string dane, string dziennik, long strony, TimeSpan czas)
        {
            double s = Math.Max(czas.TotalSeconds, 0.001);
            odbiorca?.Komunikat(4035, 1, 0, "Processed " + strony + " pages for database '" + baza + "', file '" + dane + "' on file 1.", "", 1);
            // The log line always reports 2 pages, a fixed value rather than a count taken from
            // the database.
            odbiorca?.Komunikat(4035, 1, 0, "Processed 2 pages for database '" + baza + "', file '" + dziennik + "' on file 1.", "", 1);
            odbiorca?.Komunikat(3014, 1, 0, instrukcja + " successfully processed " + (strony + 2) + " pages in " + s.ToString("0.000", Inv) + " seconds ("
                + ((strony + 2) * 8192 / 1048576.0 / s).ToString("0.000", Inv) + " MB/sec).", "", 1);
        }

        static void Odtworz(RestoreStatement s, Sesja sesja, IOdbiorca odbiorca)
        {
            string instrukcja = s.Kind == RestoreStatementKind.Database ? "RESTORE DATABASE" : s.Kind == RestoreStatementKind.FileListOnly ? "RESTORE FILELIST"
                : "RESTORE " + s.Kind.ToString().ToUpperInvariant();
            if (s.Kind != RestoreStatementKind.Database && s.Kind != RestoreStatementKind.FileListOnly)
                throw new BladSql(50000, "Stand-in: unsupported statement RESTORE " + s.Kind.ToString().ToUpperInvariant() + ".");
            Serwer serwer = sesja.Serwer;
            string plik = PlikKopii(sesja, s.Devices, instrukcja, odbiorca);
            if (!File.Exists(plik))
                throw BladKopii(odbiorca, 3201, "Cannot open backup device '" + plik + "'. Operating system error 2(The system cannot find the file specified.).", instrukcja);
            string nazwaKopii;
            (string nazwa, string sciezka) dane, dziennik;
            long strony;
            try
            {
                using (SqliteConnection k = serwer.Otworz(plik, true))
                {
                    nazwaKopii = (string)Skalar(k, "SELECT wartosc FROM __k_meta WHERE klucz = 'nazwa'");
                    (dane, dziennik) = PlikiKopii(k, nazwaKopii);
                    strony = Calkowita(Skalar(k, "PRAGMA page_count"));
                }
            }
            catch (SqliteException)
            {
                throw BladKopii(odbiorca, 3241, "The media family on device '" + plik + "' is incorrectly formed. SQL Server cannot process this media family.", instrukcja);
            }
            if (s.Kind == RestoreStatementKind.FileListOnly)
            {
                ZbiorWynikow z = new ZbiorWynikow();
                // The result set ends at IsPresent, though SQL Server's RESTORE FILELISTONLY
                // returns further columns; the log row's sizes are fixed values.
                foreach (var k in new[] { ("LogicalName", SqlDbType.NVarChar, 128), ("PhysicalName", SqlDbType.NVarChar, 260), ("Type", SqlDbType.Char, 1),
                    ("FileGroupName", SqlDbType.NVarChar, 128), ("Size", SqlDbType.Decimal, 0), ("MaxSize", SqlDbType.Decimal, 0), ("FileId", SqlDbType.BigInt, 0),
                    ("BackupSizeInBytes", SqlDbType.Decimal, 0), ("SourceBlockSize", SqlDbType.Int, 0), ("FileGroupId", SqlDbType.Int, 0),
                    ("IsReadOnly", SqlDbType.Bit, 0), ("IsPresent", SqlDbType.Bit, 0) })
                    z.Kolumny.Add(new KolumnaWyniku { Nazwa = k.Item1, Typ = k.Item2, Rozmiar = k.Item3, Precyzja = (byte)(k.Item2 == SqlDbType.Decimal ? 20 : 0) });
                z.Wiersze.Add(new object[] { dane.nazwa, dane.sciezka, "D", "PRIMARY", (decimal)(strony * 4096), 35184372080640m, 1L, (decimal)(strony * 4096), 512, 1, false, true });
                z.Wiersze.Add(new object[] { dziennik.nazwa, dziennik.sciezka, "L", null, 8388608m, 2199023255552m, 2L, 0m, 512, 0, false, true });
                odbiorca.Wynik(z);
                return;
            }
            string cel = WartoscTekst(s.DatabaseName, sesja);
            bool zastap = s.Options.Any(o => o.OptionKind == RestoreOptionKind.Replace);
            foreach (MoveRestoreOption m in s.Options.OfType<MoveRestoreOption>())
            {
                string logiczna = WartoscTekst(m.LogicalFileName, sesja), fizyczna = WartoscTekst(m.OSFileName, sesja);
                if (string.Equals(logiczna, dane.nazwa, StringComparison.OrdinalIgnoreCase)) dane.sciezka = fizyczna;
                else if (string.Equals(logiczna, dziennik.nazwa, StringComparison.OrdinalIgnoreCase)) dziennik.sciezka = fizyczna;
                else throw BladKopii(odbiorca, 3234, "Logical file '" + logiczna + "' is not part of database '" + cel + "'. Use RESTORE FILELISTONLY to list the logical file names.", instrukcja);
            }
            if (SQLitePCL.raw.sqlite3_get_autocommit(sesja.Polaczenie.Handle) == 0)
                throw BladKopii(odbiorca, 3021, "Cannot perform a backup or restore operation within a transaction.", instrukcja);
            // Only this session is checked, whereas SQL Server also refuses the restore while
            // other sessions use the database.
            if (string.Equals(sesja.Baza, cel, StringComparison.OrdinalIgnoreCase))
                throw BladKopii(odbiorca, 3102, "RESTORE cannot process database '" + cel + "' because it is in use by this session. It is recommended that the master database be used when performing this operation.", instrukcja);
            if (s_tBazySystemowe.Contains(cel, StringComparer.OrdinalIgnoreCase))
                throw BladKopii(odbiorca, 3108, "To restore the master database, the server must be running in single-user mode.", instrukcja);
            string sciezka = serwer.SciezkaBazy(cel);
            if (sciezka != null && !zastap && !string.Equals(nazwaKopii, cel, StringComparison.OrdinalIgnoreCase))
                throw BladKopii(odbiorca, 3154, "The backup set holds a backup of a database other than the existing '" + cel + "' database.", instrukcja);
            Stopwatch sw = Stopwatch.StartNew();
            bool nowa = sciezka == null;
            if (nowa)
            {
                sciezka = serwer.NowyPlikBazy(cel);
                UsunPliki(sciezka);
            }
            // The restored file goes to the server's own path for the database, not to the MOVE
            // paths, where SQL Server would place the files.
            using (SqliteConnection k = serwer.Otworz(plik, true))
            using (SqliteConnection c = serwer.Otworz(sciezka))
            {
                k.BackupDatabase(c);
                Sql(c, "PRAGMA journal_mode = WAL");
                Sql(c, "UPDATE __k_meta SET wartosc = @p0 WHERE klucz = 'nazwa'", cel);
                ZapiszPliki(c, dane, dziennik);
            }
            if (nowa)
            {
                // A new database always gets recovery model FULL and compatibility level 150,
                // whereas SQL Server takes both from the backup.
                using (SqliteConnection m = serwer.OtworzMaster())
                    Sql(m, "INSERT INTO __k_bazy (name, database_id, create_date, recovery_model_desc, compatibility_level, plik) "
                        + "VALUES (@p0, (SELECT MAX(database_id) + 1 FROM __k_bazy), @p1, 'FULL', 150, @p2)", cel, Teraz(), sciezka);
                serwer.ZarejestrujBaze(cel, sciezka);
            }
            SqliteConnection.ClearAllPools();
            Przetworzone(odbiorca, instrukcja, cel, dane.nazwa, dziennik.nazwa, strony, sw.Elapsed);
        }
    }
}
