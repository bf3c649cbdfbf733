using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using BramkaBiletowa;
using Bramki.TicketGates;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.EventArguments;
using Bramki.TicketGates.Providers;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 002 gate drivers against the gate controller stand-in (stubs/BramkaBiletowa) on loopback, without
    /// a database: the Obvolio text protocol (reads, passes, opening, closing, modes, lamps) and the Base
    /// binary frames with their CRC.
    /// </summary>
    public class BramkiTests : IDisposable
    {
        private const int Czekaj = 10000;
        private readonly SterownikBramki m_wejscie = new SterownikBramki(Protokol.Obvolio);
        private readonly SterownikBramki m_wyjscie = new SterownikBramki(Protokol.Obvolio);
        private ITicketGate m_bramka;

        public void Dispose()
        {
            if (m_bramka != null)
                m_bramka.Dispose();
            m_wejscie.Dispose();
            m_wyjscie.Dispose();
        }

        /// <summary>A gate of the given type from zone 1 to zone 2; without an output controller its address stays empty.</summary>
        private ITicketGate Bramka(TicketGateType p_typ, int p_iPortWejscia, int p_iPortWyjscia)
        {
            m_bramka = TicketGateFactory.CreateTicketGate(new TicketGateInfo
            {
                Id = 7,
                Name = "Basen",
                GeteType = p_typ,
                ZoneFrom = 1,
                ZoneTo = 2,
                InputIpAddress = new TicketGateAddressInfo { Ip = "127.0.0.1", Port = p_iPortWejscia },
                OutputIpAddress = new TicketGateAddressInfo { Ip = p_iPortWyjscia > 0 ? "127.0.0.1" : string.Empty, Port = p_iPortWyjscia },
                LcdSuccessMessage = "Zapraszamy",
                LcdErrorMessage = "Bilet niewazny"
            });
            return m_bramka;
        }

        /// <summary>Reads that carry something (the poll reports every round, an empty scanner as 0).</summary>
        private static BlockingCollection<TicketGateDataReadingEventArgs> Odczyty(ITicketGate p_bramka)
        {
            var odczyty = new BlockingCollection<TicketGateDataReadingEventArgs>();
            p_bramka.DataReading += (s, e) =>
            {
                if (e.Value != null && e.Value.ToString() != "0" && e.Value.ToString().Length > 0)
                    odczyty.Add(e);
            };
            return odczyty;
        }

        /// <summary>
        /// Runs a driver call outside xunit's synchronization context: the poll and the auto-close
        /// watcher are BackgroundWorkers, and xunit waits at the end of a test for every operation
        /// started in its context (the poll runs until CancelListening, in Dispose).
        /// </summary>
        private static T BezKontekstu<T>(Func<T> p_wywolanie)
        {
            SynchronizationContext kontekst = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return p_wywolanie();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(kontekst);
            }
        }

        private static bool Nasluchuj(ITicketGate p_bramka)
        {
            return BezKontekstu(p_bramka.BeginListening);
        }

        #region Obvolio: passes, closing, modes, lamps

        // A pass counted after an opening is reported with the ticket read last and the zones in the
        // direction of the controller: entry 1 -> 2, exit 2 -> 1; the gate is then not closed by the watcher.
        [Theory]
        [InlineData(true, 1, 2)]
        [InlineData(false, 2, 1)]
        public void PrzejscieNiesieBiletIStrefyKierunku(bool p_bWejscie, int p_iSkad, int p_iDokad)
        {
            ITicketGate bramka = Bramka(TicketGateType.Obvolio, m_wejscie.Port, m_wyjscie.Port);
            SterownikBramki sterownik = p_bWejscie ? m_wejscie : m_wyjscie;
            var odczyty = Odczyty(bramka);
            var przejscia = new BlockingCollection<TicketGateCustomerPassedEventArgs>();
            bramka.CustomerPassedByGate += (s, e) => przejscia.Add(e);
            Assert.True(Nasluchuj(bramka));

            sterownik.PokazKod("1234");
            Assert.True(odczyty.TryTake(out TicketGateDataReadingEventArgs odczyt, Czekaj));
            Assert.Equal(p_bWejscie, odczyt.GateController.IsInput);
            Assert.Equal(TicketGateResponseType.Ok, BezKontekstu(() => odczyt.GateController.OpenGate(odczyt.Value.ToString())).Result);
            sterownik.Przejscie();

            Assert.True(przejscia.TryTake(out TicketGateCustomerPassedEventArgs przejscie, Czekaj));
            Assert.Equal("1234", przejscie.Ticket);
            Assert.Equal(p_bWejscie, przejscie.IsInput);
            Assert.Equal(p_iSkad, przejscie.ZoneFrom);
            Assert.Equal(p_iDokad, przejscie.ZoneTo);
            Assert.Equal(7, przejscie.GateId);
            Assert.False(sterownik.CzekajNa("zamknij_bramke", 3500));
        }

        // Opened and nobody passed: the gate closes itself after CzasZamknieciaBramki (2200 ms by default).
        [Fact]
        public void OtwartaBramkaBezPrzejsciaZamykaSie()
        {
            ITicketGate bramka = Bramka(TicketGateType.Obvolio, m_wejscie.Port, 0);

            DateTime otwarcie = DateTime.Now;
            Assert.Equal(TicketGateResponseType.Ok, BezKontekstu(() => bramka.OpenGate(true, "1234")).Result);

            Assert.True(m_wejscie.CzekajNa("zamknij_bramke", Czekaj));
            Assert.True(DateTime.Now - otwarcie >= TimeSpan.FromMilliseconds(2200));
            Assert.Equal(new[] { "otworz_bramke", "zamknij_bramke" }, m_wejscie.Rozkazy);
        }

        // A swing gate refusing a ticket closes: the controller gets the close command, not an opening.
        [Fact]
        public void UchylnaZamykaSie()
        {
            ITicketGate bramka = Bramka(TicketGateType.ObvolioUchylna, m_wejscie.Port, 0);

            Assert.Equal(TicketGateResponseType.Ok, BezKontekstu(() => bramka.CloseGate(true)).Result);

            Assert.Equal(new[] { "zamknij_bramke" }, m_wejscie.Rozkazy);
        }

        // The mode goes to both controllers; the gate's mode is the one both confirmed.
        [Theory]
        [InlineData(true, "pozycja_serwisowa", TicketGateModeType.Serivce)]
        [InlineData(false, "praca_normalna", TicketGateModeType.Normal)]
        public void TrybIdzieDoObuSterownikow(bool p_bSerwisowy, string p_strRozkaz, TicketGateModeType p_tryb)
        {
            ITicketGate bramka = Bramka(TicketGateType.Obvolio, m_wejscie.Port, m_wyjscie.Port);

            Assert.Equal(TicketGateResponseType.Ok, bramka.ChangeGateMode(p_bSerwisowy).Result);

            Assert.Equal(p_tryb, bramka.GateMode);
            Assert.Equal(p_strRozkaz, m_wejscie.Rozkazy.Single());
            Assert.Equal(p_strRozkaz, m_wyjscie.Rozkazy.Single());
            Assert.Equal(p_bSerwisowy, m_wejscie.TrybSerwisowy);
        }

        // A swing gate inverts its mode on its controller and does not open.
        [Fact]
        public void UchylnaOdwracaTryb()
        {
            ITicketGate bramka = Bramka(TicketGateType.ObvolioUchylna, m_wejscie.Port, 0);

            BezKontekstu(bramka.InvertGateMode);

            Assert.Equal(new[] { "aktualny_tryb", "pozycja_serwisowa" }, m_wejscie.Rozkazy);
            Assert.Equal(TicketGateModeType.Serivce, bramka.GateMode);
        }

        // A message for the exit is shown on the exit controller's LCD, not on the entry's.
        [Fact]
        public void KomunikatLcdNaWybranymSterowniku()
        {
            ITicketGate bramka = Bramka(TicketGateType.Obvolio, m_wejscie.Port, m_wyjscie.Port);

            bramka.SendLcdMessage(false, "Zapraszamy");

            Assert.Equal("lcd_sendsetZapraszamy", m_wyjscie.Rozkazy.Last());
            Assert.Empty(m_wejscie.Rozkazy);
        }

        // The ticket tester shows its answer on the reader's lamps.
        [Theory]
        [InlineData("Green", "reader_sendset001010")]
        [InlineData("Red", "reader_sendset010031")]
        [InlineData("Yellow", "reader_sendset011021")]
        public void TesterZapalaLampe(string p_strKolor, string p_strRozkaz)
        {
            ITicketGate bramka = Bramka(TicketGateType.ObvolioTester, m_wejscie.Port, 0);

            bramka.LightLeds(Color.FromName(p_strKolor), true);

            Assert.Equal(p_strRozkaz, m_wejscie.Rozkazy.Single());
        }

        #endregion

        #region Base: binary frames

        // Starting a Base reader sets its clock to this machine's (year - 1937 in one byte) and clears its
        // cards; the stand-in takes only frames whose CRC is right.
        [Fact]
        public void BaseUstawiaZegarICzysciKarty()
        {
            using (var czytnik = new SterownikBramki(Protokol.Base))
            {
                ITicketGate bramka = Bramka(TicketGateType.Base, czytnik.Port, 0);
                DateTime przed = DateTime.Now;

                Assert.True(Nasluchuj(bramka));

                Assert.True(czytnik.CzekajNa("kasuj_karty", Czekaj));
                string zegar = czytnik.Rozkazy.First();
                Assert.True(zegar == "zegar " + przed.ToString("yyyy-MM-dd HH:mm") || zegar == "zegar " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"), zegar);
                Assert.Equal("kasuj_karty", czytnik.Rozkazy[1]);
                bramka.CancelListening();
                Thread.Sleep(200);
                Assert.DoesNotContain("bledna suma", czytnik.Rozkazy);
            }
        }

        #endregion
    }
}
