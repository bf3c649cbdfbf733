/*
 * Runs the DriverZamkaRoger program as a separate process for each operation and compares the text
 * of the answer file it writes. Every test instance gets its own temporary folder holding the XML
 * database, whose path reaches the program through PRMASTER_BAZA. Cards issued in one test
 * therefore never reach another, while later runs within the same test see the earlier runs'
 * changes. Successful answers begin with "||" and carry data; errors come back as a bare message.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>DriverZamkaRoger.exe run from its start against the PRMaster stand-in (stubs/PRMaster) and its database file.</summary>
    public class DriverZamkaRogerTests : IDisposable
    {
        /// <summary>
        /// One operator login, plus a Groups table mapping IDs 7 and 8 to the names 101 and 102;
        /// issuing looks the room up by that name, and 999 is absent, hence the group error in
        /// WynikBezKarty.
        /// </summary>
        private const string Baza =
            "<tables><table name=\"Operators\"><fields><field name=\"Name\" type=\"String\" /><field name=\"Password\" type=\"String\" /></fields>" +
            "<rows><row><f>admin</f><f>tajne</f></row></rows></table>" +
            "<table name=\"Groups\"><fields><field name=\"GroupID\" type=\"Integer\" /><field name=\"Name\" type=\"String\" /></fields>" +
            "<rows><row><f>7</f><f>101</f></row><row><f>8</f><f>102</f></row></rows></table></tables>";

        /// <summary>
        /// A Guid-named folder under the temp path; xUnit builds a new instance for every test, so
        /// each test starts from the two-table file.
        /// </summary>
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "roger-" + Guid.NewGuid().ToString("N"));

        public DriverZamkaRogerTests()
        {
            Directory.CreateDirectory(m_Katalog);
            File.WriteAllText(Path.Combine(m_Katalog, "PRMaster.xml"), Baza);
        }

        public void Dispose()
        {
            // Deletes the folder recursively, together with the database and answer file left by
            // the runs.
            Directory.Delete(m_Katalog, true);
        }

        // Runs the driver in the test folder and gives back its answer file; p_bSerwer false leaves the COM server out.
        private string Uruchom(string p_Argumenty, bool p_bSerwer = true)
        {
            string bin = ProgramTestowy.Bin("DriverZamkaRoger");
            string plik = Path.Combine(m_Katalog, "DriverZamkaRoger.out");
            // Removing the previous answer lets a run that writes no file return null instead of
            // stale text.
            File.Delete(plik);
            string baza = "PRMASTER_BAZA=" + Path.Combine(m_Katalog, "PRMaster.xml");
            ProgramTestowy.Uruchom(Path.Combine(bin, "DriverZamkaRoger.exe"), p_Argumenty, m_Katalog,
                // without the server, Mono's interpreter: Debian's Mono 6.8 JIT aborts on a failed COM activation
                // (an assertion in mono_runtime_try_invoke_array) where Windows and the interpreter throw
                p_bSerwer ? new[] { baza, "LD_LIBRARY_PATH=" + bin } : new[] { baza, "MONO_ENV_OPTIONS=--interpreter" });
            return File.Exists(plik) ? File.ReadAllText(plik) : null;
        }

        /// <summary>
        /// The first argument picks the operation (the tests use 1 to read, 2 to issue and 3 to
        /// delete), followed by operator, password and card, and, when issuing, the room and the
        /// stay's start and end.
        /// </summary>
        private const string Wydanie = "2 admin tajne K100 101 2026-12-13T14:00:00 2026-12-15T12:00:00";

        [Fact]
        public void WydanieKarty()
        {
            Assert.Equal("||Zapis OK", Uruchom(Wydanie));
        }

        [Fact]
        public void OdczytKarty()
        {
            Uruchom(Wydanie);
            Assert.Equal("||Gosc Hotelowy 101|101|2026-12-13T14:00:00|2026-12-15T12:00:00", Uruchom("1 admin tajne K100"));
        }

        [Fact]
        public void KasowanieKarty()
        {
            Uruchom(Wydanie);
            Assert.Equal("||Usunięto", Uruchom("3 admin tajne K100"));
            // Once the card is deleted, reading it reports no guest, the same bare answer as an
            // unknown card.
            Assert.Equal("Brak gościa", Uruchom("1 admin tajne K100"));
        }

        [Fact]
        public void PonowneWydanieZastepujeGoscia()
        {
            Uruchom(Wydanie);
            // Issuing the same card again must replace the guest and the times, not add a second
            // entry.
            Uruchom("2 admin tajne K100 102 2026-12-20T14:00:00 2026-12-21T12:00:00");
            Assert.Equal("||Gosc Hotelowy 102|102|2026-12-20T14:00:00|2026-12-21T12:00:00", Uruchom("1 admin tajne K100"));
        }

        [Theory]
        [InlineData("1 admin zle K100", "Logging error | Błąd logowania")]
        [InlineData("1 admin tajne K999", "Brak gościa")]
        [InlineData("3 admin tajne K999", "Brak gościa")]
        [InlineData("2 admin tajne K100 999 2026-12-13T14:00:00 2026-12-15T12:00:00", "Nie znaleziono grupy o nazwie 999")]
        public void WynikBezKarty(string p_Argumenty, string p_Wynik)
        {
            Assert.Equal(p_Wynik, Uruchom(p_Argumenty));
        }

        [Fact]
        public void BezSerweraPRMaster()
        {
            // Without the server the driver answers with the bilingual message saying the lock
            // software is not working, and still writes an answer file.
            Assert.Equal("Roger LOCK software (PRMaster) doesn't work | Oprogramowanie zamków ROGER (PRMAster) nie pracuje",
                Uruchom("1 admin tajne K100", false));
        }
    }
}
