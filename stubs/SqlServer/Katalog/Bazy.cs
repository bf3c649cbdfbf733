// Stand-in for Microsoft SQL Server (part of the catalog): CREATE/DROP/ALTER DATABASE (a SQLite file in the
// data folder, listed in master's sys.databases), CREATE/DROP LOGIN (master's syslogins), database users
// and role members (sysusers of the database).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerZastepczy
{
    public static partial class Katalog
    {
        static readonly string[] s_tBazySystemowe = { "master", "tempdb", "model", "msdb" };

        static void PozaTransakcja(Sesja sesja, string instrukcja)
        {
            if (SQLitePCL.raw.sqlite3_get_autocommit(sesja.Polaczenie.Handle) == 0)
                throw new BladSql(226, instrukcja + " statement not allowed within multi-statement transaction.");
        }

        #region bazy

        static void UtworzBaze(CreateDatabaseStatement s, Sesja sesja)
        {
            PozaTransakcja(sesja, "CREATE DATABASE");
            Serwer serwer = sesja.Serwer;
            string nazwa = s.DatabaseName.Value;
            if (serwer.SciezkaBazy(nazwa) != null || s_tBazySystemowe.Contains(nazwa, StringComparer.OrdinalIgnoreCase))
                throw new BladSql(1801, "Database '" + nazwa + "' already exists. Choose a different database name.");
            (string nazwa, string plik) dane = (nazwa, Path.Combine(serwer.KatalogDanych, nazwa + ".mdf"));
            (string nazwa, string plik) dziennik = (nazwa + "_log", Path.Combine(serwer.KatalogDanych, nazwa + "_log.ldf"));
            // Only the first file of the first filegroup and the first LOG ON file are read,
            // whereas SQL Server creates every declared file.
            FileDeclaration fd = s.FileGroups.SelectMany(g => g.FileDeclarations).FirstOrDefault();
            // The FILENAME given is only recorded in __k_meta, and the data lives in the file
            // NowyPlikBazy returns, whereas SQL Server creates the database file at that path.
            if (fd != null) dane = PlikBazy(fd, dane, sesja);
            if (s.LogOn.Count > 0) dziennik = PlikBazy(s.LogOn[0], dziennik, sesja);
            string sciezka = serwer.NowyPlikBazy(nazwa);
            UsunPliki(sciezka);
            using (SqliteConnection c = serwer.Otworz(sciezka))
            {
                PrzygotujPlik(c, nazwa, false);
                ZapiszPliki(c, dane, dziennik);
            }
            using (SqliteConnection m = serwer.OtworzMaster())
                Sql(m, "INSERT INTO __k_bazy (name, database_id, create_date, recovery_model_desc, compatibility_level, plik) "
                    + "VALUES (@p0, (SELECT MAX(database_id) + 1 FROM __k_bazy), @p1, 'FULL', 150, @p2)", nazwa, Teraz(), sciezka);
            serwer.ZarejestrujBaze(nazwa, sciezka);
        }

        /// <summary>Logical and physical name of a file of CREATE DATABASE (kept for RESTORE FILELISTONLY).</summary>
        static (string, string) PlikBazy(FileDeclaration fd, (string nazwa, string plik) domyslny, Sesja sesja)
        {
            foreach (FileDeclarationOption o in fd.Options)
            {
                if (o is NameFileDeclarationOption n) domyslny.nazwa = WartoscTekst(n.LogicalFileName, sesja);
                if (o is FileNameFileDeclarationOption f) domyslny.plik = f.OSFileName.Value;
            }
            return domyslny;
        }

        static void ZapiszPliki(SqliteConnection c, (string nazwa, string plik) dane, (string nazwa, string plik) dziennik)
        {
            Sql(c, "INSERT OR REPLACE INTO __k_meta VALUES ('plik_dane', @p0), ('plik_dane_sciezka', @p1), ('plik_dziennik', @p2), ('plik_dziennik_sciezka', @p3)",
                dane.nazwa, dane.plik, dziennik.nazwa, dziennik.plik);
        }

        static void UsunPliki(string sciezka)
        {
            SqliteConnection.ClearAllPools();
            foreach (string p in new[] { sciezka, sciezka + "-wal", sciezka + "-shm", sciezka + "-journal" })
                if (File.Exists(p)) File.Delete(p);
        }

        static void UsunBaze(DropDatabaseStatement s, Sesja sesja)
        {
            PozaTransakcja(sesja, "DROP DATABASE");
            Serwer serwer = sesja.Serwer;
            foreach (Identifier id in s.Databases)
            {
                string nazwa = id.Value;
                if (s_tBazySystemowe.Contains(nazwa, StringComparer.OrdinalIgnoreCase))
                    throw new BladSql(3708, "Cannot drop the database '" + nazwa + "' because it is a system database.");
                string sciezka = serwer.SciezkaBazy(nazwa);
                if (sciezka == null)
                {
                    if (s.IsIfExists) continue;
                    throw new BladSql(3701, "Cannot drop the database '" + nazwa + "', because it does not exist or you do not have permission.");
                }
                if (serwer.SesjeWBazie(nazwa).Count > 0)
                    throw new BladSql(3702, "Cannot drop database \"" + serwer.NazwaBazy(nazwa) + "\" because it is currently in use.");
                using (SqliteConnection m = serwer.OtworzMaster()) Sql(m, "DELETE FROM __k_bazy WHERE name = @p0", nazwa);
                serwer.WyrejestrujBaze(nazwa);
                UsunPliki(sciezka);
            }
        }

        static void ZmienBaze(AlterDatabaseSetStatement s, Sesja sesja)
        {
            string nazwa = s.UseCurrent ? sesja.Baza : s.DatabaseName.Value;
            if (sesja.Serwer.SciezkaBazy(nazwa) == null)
                throw new BladSql(5011, "User does not have permission to alter database '" + nazwa + "', the database does not exist, or the database is not in a state that allows access checks.");
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
                foreach (DatabaseOption o in s.Options)
                {
                    // Only RECOVERY, AUTO_CLOSE and AUTO_SHRINK are stored; every other SET option
                    // is accepted and ignored, unlike SQL Server, which applies it.
                    if (o is RecoveryDatabaseOption r)
                        Sql(m, "UPDATE __k_bazy SET recovery_model_desc = @p1 WHERE name = @p0", nazwa,
                            r.Value == RecoveryDatabaseOptionKind.Simple ? "SIMPLE" : r.Value == RecoveryDatabaseOptionKind.BulkLogged ? "BULK_LOGGED" : "FULL");
                    else if (o is OnOffDatabaseOption w && (o.OptionKind == DatabaseOptionKind.AutoClose || o.OptionKind == DatabaseOptionKind.AutoShrink))
                        Sql(m, "UPDATE __k_bazy SET " + (o.OptionKind == DatabaseOptionKind.AutoClose ? "is_auto_close_on" : "is_auto_shrink_on") + " = @p1 WHERE name = @p0",
                            nazwa, w.OptionState == OptionState.On);
                }
        }

        #endregion

        #region loginy i użytkownicy

        static void UtworzLogin(CreateLoginStatement s, Sesja sesja)
        {
            string nazwa = s.Name.Value;
            if (!(s.Source is PasswordCreateLoginSource zrodlo))
                throw new BladSql(50000, "Stand-in: only SQL logins with a password are supported: " + Tlumacz.Tekst(s));
            string haslo = zrodlo.Password is Literal l ? l.Value : WartoscTekst(zrodlo.Password, sesja);
            string baza = "master", jezyk = "us_english";
            // Only DEFAULT_DATABASE and DEFAULT_LANGUAGE are read; other options, which SQL Server
            // applies, are passed over without effect.
            foreach (PrincipalOption o in zrodlo.Options)
            {
                string w = o is IdentifierPrincipalOption i ? i.Identifier.Value : o is LiteralPrincipalOption lo ? lo.Value.Value : null;
                if (o.OptionKind == PrincipalOptionKind.DefaultDatabase && w != null) baza = w;
                if (o.OptionKind == PrincipalOptionKind.DefaultLanguage && w != null) jezyk = w;
            }
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
            {
                if (Skalar(m, "SELECT 1 FROM __k_loginy WHERE name = @p0", nazwa) != null)
                    throw new BladSql(15025, "The server principal '" + nazwa + "' already exists.");
                Sql(m, "INSERT INTO __k_loginy (name, haslo, default_database_name, default_language_name, create_date, modify_date) VALUES (@p0, @p1, @p2, @p3, @p4, @p4)",
                    nazwa, Serwer.Skrot(haslo), baza, jezyk, Teraz());
            }
        }

        static void UsunLogin(string nazwa, Sesja sesja)
        {
            if (nazwa.Equals("sa", StringComparison.OrdinalIgnoreCase)) throw new BladSql(15405, "Cannot use the special principal 'sa'.");
            // A login with open sessions is dropped here too, whereas SQL Server refuses to drop a
            // login that is currently logged in.
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
                if (Sql(m, "DELETE FROM __k_loginy WHERE name = @p0", nazwa) == 0)
                    throw new BladSql(15151, "Cannot drop the login '" + nazwa + "', because it does not exist or you do not have permission.");
        }

        static void UtworzUzytkownika(Sesja sesja, string nazwa, string login)
        {
            SqliteConnection c = sesja.Polaczenie;
            using (SqliteConnection m = sesja.Serwer.OtworzMaster())
                if (login != null && Skalar(m, "SELECT 1 FROM __k_loginy WHERE name = @p0", login) == null)
                    throw new BladSql(15007, "'" + login + "' is not a valid login or you do not have permission.");
            // There is no check that the login is already mapped to another user of this database,
            // which SQL Server rejects.
            if (Skalar(c, "SELECT 1 FROM __k_uzytkownicy WHERE name = @p0", nazwa) != null)
                throw new BladSql(15023, "User, group, or role '" + nazwa + "' already exists in the current database.");
            Sql(c, "INSERT INTO __k_uzytkownicy (uid, name, login, createdate) VALUES ((SELECT MAX(uid) + 1 FROM __k_uzytkownicy WHERE uid < 16384), @p0, @p1, @p2)", nazwa, login, Teraz());
        }

        static void UsunUzytkownika(Sesja sesja, string nazwa, bool jesliIstnieje)
        {
            SqliteConnection c = sesja.Polaczenie;
            object uid = Skalar(c, "SELECT uid FROM __k_uzytkownicy WHERE name = @p0 AND issqlrole = 0", nazwa);
            if (uid == null)
            {
                if (jesliIstnieje) return;
                throw new BladSql(15151, "Cannot drop the user '" + nazwa + "', because it does not exist or you do not have permission.");
            }
            if (Calkowita(uid) <= 4) throw new BladSql(15150, "Cannot drop the user '" + nazwa + "'.");
            // A user that owns a schema or other objects is dropped anyway, unlike SQL Server,
            // which refuses.
            Sql(c, "DELETE FROM __k_czlonkowie WHERE member_principal_id = @p0", uid);
            Sql(c, "DELETE FROM __k_uzytkownicy WHERE uid = @p0", uid);
        }

        /// <summary>sp_addrolemember / sp_droprolemember.</summary>
        static void CzlonekRoli(Sesja sesja, string rola, string czlonek, bool dodaj)
        {
            SqliteConnection c = sesja.Polaczenie;
            object idRoli = Skalar(c, "SELECT uid FROM __k_uzytkownicy WHERE name = @p0 AND issqlrole = 1", Goly(rola));
            if (idRoli == null) throw new BladSql(15014, "The role '" + rola + "' does not exist in the current database.");
            object idCzlonka = Skalar(c, "SELECT uid FROM __k_uzytkownicy WHERE name = @p0", Goly(czlonek));
            if (idCzlonka == null) throw new BladSql(15410, "User or role '" + czlonek + "' does not exist in this database.");
            Sql(c, dodaj ? "INSERT OR IGNORE INTO __k_czlonkowie VALUES (@p0, @p1)" : "DELETE FROM __k_czlonkowie WHERE role_principal_id = @p0 AND member_principal_id = @p1", idRoli, idCzlonka);
        }

        #endregion
    }
}
