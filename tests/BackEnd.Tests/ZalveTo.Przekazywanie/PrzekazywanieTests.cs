/*
 * Checks the bill and reservation forwarders without a database. External hosts are redirected to
 * local services, whose recorded requests (Akcje, Zadania, Zapytania) show what was sent. The
 * constructor sets the host redirects and nulls every private static field of the two forwarder
 * classes, so no forwarder object survives from an earlier test. Settings are passed through the
 * static Parametry fields before each call to Wyslij.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Narzedzia;
using UslugiHttp;
using Xunit;
using ZalveTo;
using Zestawienia.DataSety;

namespace BackEnd.Tests
{
    /// <summary>
    /// 035's forwarders without a database: which bill forwarders send nothing, what a bill must carry before ePoints
    /// is asked, and Espondi's expiry date. The ePoints service, Espondi API and NIST time server are stand-ins on
    /// loopback (stubs/UslugiHttp); the names the code writes fixed point at them.
    /// </summary>
    public class PrzekazywanieTests : IDisposable
    {
        /// <summary>
        /// Built with the same three values as the "48|7|3" settings string that the tests pass.
        /// </summary>
        private readonly Epoints m_Epoints = new Epoints("48", "7", "3");
        private readonly Espondi m_Espondi = new Espondi("tajny-token");
        private readonly CzasNIST m_Czas = new CzasNIST();
        private readonly UslugiZewnetrzne m_Uslugi = new UslugiZewnetrzne();

        public PrzekazywanieTests()
        {
            // Sends requests the code makes to these fixed host names to the local services'
            // addresses.
            m_Uslugi.Wskaz("ws.e-points.net", m_Epoints.Adres);
            m_Uslugi.Wskaz("nist.time.gov", m_Czas.Adres);
            // Each test starts as a fresh program does: no forwarder made yet.
            foreach (Type typ in new[] { typeof(PrzekazywanieTransakcji), typeof(PrzekazywanieRezerwacji) })
                foreach (FieldInfo pole in typ.GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                    pole.SetValue(null, null);
        }

        public void Dispose()
        {
            // The redirects are removed first, then the local services are stopped.
            m_Uslugi.Dispose();
            m_Epoints.Dispose();
            m_Espondi.Dispose();
            m_Czas.Dispose();
        }

        /// <summary>A bill (DSR_ID 5) with lines of the given points (plus, minus).</summary>
        private static DSRachunek Rachunek(params int[] p_PunktyPlusMinus)
        {
            DSRachunek rachunek = new DSRachunek();
            // Reads the arguments two at a time as plus and minus points of one line; every line
            // belongs to bill 5. For example Rachunek(5, 0, 0, 5) makes two lines.
            for (int i = 0; i < p_PunktyPlusMinus.Length; i += 2)
            {
                DSRachunek.fnDSL_LinijkiOtwartegoRachunkuBezStornRow linijka = rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn.NewfnDSL_LinijkiOtwartegoRachunkuBezStornRow();
                linijka.DSL_DSRID = 5;
                // Values are cast to short to fit the typed columns.
                linijka.ART_PunktyPlus = (short)p_PunktyPlusMinus[i];
                linijka.ART_PunktyMinus = (short)p_PunktyPlusMinus[i + 1];
                rachunek.fnDSL_LinijkiOtwartegoRachunkuBezStorn.Rows.Add(linijka);
            }
            return rachunek;
        }

        [Theory]
        [InlineData(1)]   // App Gateway
        [InlineData(2)]   // ZALTAREN Centrum
        public void PrzekazywanieTypu1I2NicNieWysyla(byte p_Typ)
        {
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = p_Typ;
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = "48|7|3";

            // Even with full settings and a bill worth 10 points, types 1 and 2 return false and
            // nothing reaches the ePoints service.
            Assert.False(PrzekazywanieTransakcji.Wyslij(Rachunek(10, 0)));
            Assert.Empty(m_Epoints.Akcje);
        }

        [Fact]
        public void EspondiPoDacieWygasnieciaOdmawia()
        {
            Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeTyp = 1;
            Parametry.PAR_ZewnetrznySystemMonitorujacyRezerwacjeParametry = m_Espondi.Adres + "|tajny-token";
            // The log name uses today's year, month and day without zero padding, so March gives
            // "_3_".
            string strLog = Path.Combine(Katalogi.ZewnSysRezerwacjiLog, "LOGZewSysRez_" + DateTime.Today.Year + "_" + DateTime.Today.Month + "_" + DateTime.Today.Day + ".TXT");
            // Only the text added after this length is checked, so entries already in today's log
            // from earlier runs can't satisfy the assertions.
            long lPoczatekLogu = File.Exists(strLog) ? new FileInfo(strLog).Length : 0;

            PrzekazywanieRezerwacji.Wyslij(new List<RezerwacjaDoPrzekazania> { new RezerwacjaDoPrzekazania(101, "Jan", "Kowalski", "15", new DateTime(2025, 3, 7), new DateTime(2025, 3, 9), "jan@example.com") });

            // NIST's time (this machine's, past 2018-06-01) ended the licence: the settings were never taken, so
            // nothing went to Espondi.
            Assert.Equal(1, m_Czas.Zapytania);
            Assert.Empty(m_Espondi.Zadania);
            string strNoweWpisy;
            using (FileStream plik = File.OpenRead(strLog))
            {
                // Skips the part of the log that existed before the call.
                plik.Seek(lPoczatekLogu, SeekOrigin.Begin);
                strNoweWpisy = new StreamReader(plik).ReadToEnd();
            }
            Assert.Contains("License expired or no internet access", strNoweWpisy);
            Assert.Contains("No parameters in configuration", strNoweWpisy);
        }

        #region What a bill must carry before ePoints is asked

        /// <summary>
        /// Each case nets to zero points: no lines, (5 − 0) + (0 − 5) = 0, and 3 − 3 = 0. Such a
        /// bill makes Wyslij return false without a request.
        /// </summary>
        [Theory]
        [InlineData(new int[0])]                 // no lines
        [InlineData(new[] { 5, 0, 0, 5 })]       // 5 - 0 + 0 - 5
        [InlineData(new[] { 3, 3 })]
        public void RachunekBezPunktowNieWysylany(int[] p_Punkty)
        {
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = 3;
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = "48|7|3";

            Assert.False(PrzekazywanieTransakcji.Wyslij(Rachunek(p_Punkty)));
            Assert.Empty(m_Epoints.Akcje);
        }

        [Theory]
        [InlineData("", "No parameters were given. Required: 'CountryID|OwnerID|StationID'")]
        [InlineData("48;7", "Not enough parameters given")]
        public void EpointsBezUstawienStacjiRzucaWyjatek(string p_Ustawienia, string p_Blad)
        {
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeTyp = 3;
            Parametry.PAR_ZewnetrznySystemMonitorujacyTransakcjeParametry = p_Ustawienia;

            // Assert.Throws matches the exact type, so the forwarder must throw a plain Exception
            // and not a subclass. An empty setting and a value without '|' separators each fail
            // with their own message, before any request.
            Exception blad = Assert.Throws<Exception>(() => PrzekazywanieTransakcji.Wyslij(Rachunek(10, 0)));
            Assert.Equal(p_Blad, blad.Message);
            Assert.Empty(m_Epoints.Akcje);
        }

        #endregion
    }
}
