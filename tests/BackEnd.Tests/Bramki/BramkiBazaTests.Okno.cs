using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BramkaBiletowa;
using Bramki;
using Bramki.DataProvider;
using Bramki.TicketGates;
using Bramki.TicketGates.Enums;
using Bramki.TicketGates.Providers;
using Narzedzia;
using SQLDostep;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// FrmBramki's own window on the gates (sign-in, listening, CONFIG), and as the launcher opens it.
    /// </summary>
    public partial class BramkiBazaTests
    {
        /// <summary>
        /// Gate 3 (Obvolio) on the controller at p_iPort, gate 4 (Obvolio) on a port nobody answers at; gates 1 and 2 (Base,
        /// WIZNET) blocked, out of the window, as their drivers report a lost controller in a message box.
        /// </summary>
        private void BramkiObvolio(int p_iPort)
        {
            foreach (int iID in new[] { 3, 4 })
                Dodaj("BRA_Bramki", iID, @"insert into BRA_Bramki (BRA_ID, BRA_Nr, BRA_Nazwa, BRA_BRTID, BRA_STAID, BRA_BRSIDSkad, BRA_BRSIDDokad,
                    BRA_IPWejscie, BRA_PortWejscie, BRA_KomunikatBiletuWaznego, BRA_KomunikatBiletuNiewaznego, BRA_Opis)
                    values (@0, @0, @1, @2, 1, 1, 2, '127.0.0.1', 1, 'Zapraszamy', 'Bilet niewazny', '')", "Obvolio " + iID, (int)TicketGateType.Obvolio);
            m_serwer.Sql("update BRA_Bramki set BRA_PortWejscie = @0 where BRA_ID = 3", p_iPort);
            m_serwer.Sql("update BRA_Bramki set BRA_PortWejscie = @0 where BRA_ID = 4", WolnyPort());
            m_serwer.Sql("update BRA_Bramki set BRA_CzyZablokowana = 1 where BRA_ID in (1, 2)");
        }

        /// <summary>
        /// FrmBramki as ObslugaBackground shows it (p_bNasluchuj false: CONFIG) on the gates of BramkiObvolio, started by
        /// the operator's sign-in or by autostart. p_akcja runs with the window up and its messages
        /// pumped; the window is then closed as its Exit does.
        /// </summary>
        private void Okno(bool p_bNasluchuj, bool p_bLogowanie, Action<SterownikBramki, Func<int, GateConfigurationStatusType>> p_akcja)
        {
            using (var sterownik = new SterownikBramki(Protokol.Obvolio))
            {
                BramkiObvolio(sterownik.Port);
                var frm = new FrmBramki { AllowListening = p_bNasluchuj, IsAutostart = !p_bLogowanie };
                // The window's worker reports back through the window, on this thread, which Pompuj pumps (as the
                // program's own message loop does). Mono's WindowsFormsSynchronizationContext posts to the thread
                // that first made one, which may be another test's.
                SynchronizationContext kontekst = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new KontekstOkna(frm));
                var bramki = (List<BramkaObrazek>)Pole(frm, "_gates");
                try
                {
                    frm.Show();
                    if (p_bLogowanie)
                        Zaloguj(frm);
                    var praca = (BackgroundWorker)Pole(frm, "_backgroundWorker");
                    Assert.True(Pompuj(() => !praca.IsBusy && (bool)Pole(frm, "_isGateConfigured"), 3 * Czekaj));
                    p_akcja(sterownik, iID => bramki.Single(b => b.TicketGate != null && b.TicketGate.Id == iID).GateStatus);
                }
                finally
                {
                    foreach (BramkaObrazek bramka in bramki.Where(b => b.TicketGate != null))
                        bramka.TicketGate.CancelListening();
                    typeof(FrmBramki).GetField("_wychodzi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, true);
                    frm.Close();
                    SynchronizationContext.SetSynchronizationContext(kontekst);
                    m_serwer.Sql("update BRA_Bramki set BRA_CzyZablokowana = 0 where BRA_ID in (1, 2)");
                }
            }
        }

        internal sealed class KontekstOkna : SynchronizationContext
        {
            private readonly Control m_okno;

            public KontekstOkna(Control p_okno)
            {
                m_okno = p_okno;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                m_okno.BeginInvoke(d, state);
            }
        }

        /// <summary>The window's Zaloguj: the sign-in dialog it opens gets operator OP14's card and its OK.</summary>
        private void Zaloguj(FrmBramki p_frm)
        {
            Operator(14, 4);
            SynchronizationContext kontekst = SynchronizationContext.Current;
            using (var zegar = new System.Windows.Forms.Timer { Interval = 200 })
            {
                zegar.Tick += delegate
                {
                    Form logowanie = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is DanePobrane.FrmLogowanie && f.Visible);
                    if (logowanie == null) return;
                    zegar.Stop();
                    // Mono's dialog loop leaves its own context on this thread, which the worker started after the
                    // sign-in would take.
                    SynchronizationContext.SetSynchronizationContext(kontekst);
                    ((Control)Pole(logowanie, "tbKarta")).Text = "OP14";
                    logowanie.GetType().GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(logowanie, new object[] { null, EventArgs.Empty });
                };
                zegar.Start();
                typeof(FrmBramki).GetMethod("HandlerLoginClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_frm, new object[] { null, EventArgs.Empty });
            }
        }

        private static object Pole(object p_obiekt, string p_strPole)
        {
            return p_obiekt.GetType().GetField(p_strPole, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_obiekt);
        }

        /// <summary>Pumps the window's messages until p_warunek holds; false after p_iMs.</summary>
        private static bool Pompuj(Func<bool> p_warunek, int p_iMs = Czekaj)
        {
            DateTime koniec = DateTime.Now.AddMilliseconds(p_iMs);
            while (!p_warunek())
            {
                if (DateTime.Now > koniec) return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        private static int WolnyPort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return iPort;
        }

        // After the operator's sign-in the window listens on the gates of BRA_Bramki: the one whose controller doesn't
        // answer shows as lost; a valid ticket opens the gate and after the pass the ticket is in the gate's target zone.
        [Fact]
        public void OknoBramekWpuszczaWaznyBilet()
        {
            string strKod = Bilet();
            Okno(true, true, (sterownik, stan) =>
            {
                Assert.Equal(GateConfigurationStatusType.NormalMode, stan(3));
                Assert.Equal(GateConfigurationStatusType.InvalidConfiguration, stan(4));

                sterownik.PokazKod(strKod);
                Assert.True(Pompuj(() => sterownik.Rozkazy.Contains("otworz_bramke")));
                sterownik.Przejscie();
                Assert.True(Pompuj(() => Wiersz(strKod)["BIL_BRSID"].Equals(Basen)));
            });
        }

        // An unknown or used ticket is refused: the gate is told to stay shut and shows the refusal.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OknoBramekOdrzucaNieznanyLubZuzytyBilet(bool p_bZuzyty)
        {
            string strKod = p_bZuzyty ? Bilet(Hol, p_dtWyjscie: DateTime.Now.AddMinutes(-5)) : "699999";
            Okno(true, false, (sterownik, stan) =>
            {
                sterownik.PokazKod(strKod);
                Assert.True(Pompuj(() => sterownik.Rozkazy.Contains("zamknij_bramke")));
                Assert.DoesNotContain("otworz_bramke", sterownik.Rozkazy);
                Assert.Contains(sterownik.Rozkazy, r => r.StartsWith("lcd_sendset", StringComparison.Ordinal) && r.Contains("Bilet niewazny"));
            });
        }

        // CONFIG: the window starts without listening, the controllers are not asked.
        [Fact]
        public void KonfiguracjaBezNasluchu()
        {
            Okno(false, false, (sterownik, stan) =>
            {
                sterownik.PokazKod(Bilet());
                Thread.Sleep(1000);
                Assert.Empty(sterownik.Rozkazy);
            });
        }

        // The launcher with BRAMKI AUTOSTART (as ProceduraStartowa parses it) opens FrmBramki on the gates of BRA_Bramki
        // and listens at once: gate 3's controller is asked its mode; closed with its confirmation, the program ends (10).
        [Fact]
        public void ProgramStartowyOtwieraOknoBramek()
        {
            string katalog = StartZALTARENGastronomiaTests.KatalogTymczasowy();
            using (var sterownik = new SterownikBramki(Protokol.Obvolio))
                try
                {
                    BramkiObvolio(sterownik.Port);
                    int kod = StartTestowy.Uruchom(m_serwer.Serwer, SerwerSqlTestowy.Baza, SerwerSqlTestowy.HasloSa, "BRAMKI AUTOSTART", katalog, program =>
                    {
                        // The file and database version checks warn first (as for POS): the boxes are acknowledged.
                        for (int i = 0; i < 480 && !program.Okna().Contains("^System kontroli bramek wejściowych"); i++)
                        {
                            program.ZamknijOkna("");
                            program.ZamknijOkna("Kontrola spójności programu");
                            Thread.Sleep(250);
                        }
                        Assert.Contains("^System kontroli bramek wejściowych", program.Okna());
                        Assert.True(sterownik.CzekajNa("aktualny_tryb", 3 * Czekaj));
                        program.ZamknijOkna("System kontroli bramek wejściowych");
                        Assert.True(program.CzekajNaOkno("Yes", 30));
                        program.Kliknij("Yes");
                    });
                    Assert.Equal(10, kod);
                }
                finally
                {
                    m_serwer.Sql("update BRA_Bramki set BRA_CzyZablokowana = 0 where BRA_ID in (1, 2)");
                    Directory.Delete(katalog, true);
                }
        }

    }
}
