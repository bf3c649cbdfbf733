/*
 * Exercises the BeltaLix access-control client end to end. A local server starts on a free
 * loopback port with one site and two rooms, the registry values the client reads are pointed at
 * it, and a key is issued, requested again and listed back. The other tests check the client's
 * error codes with no server listening, with an unusable address and with a missing room or guest.
 * Registry keys written by a test are removed in finally blocks, so later tests start without
 * them.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using BeltaLix;
using Microsoft.Win32;
using Xunit;

namespace BackEnd.Tests
{
    // 014 client against the key-encoding server stand-in (stubs/ServeurEAC) on a free loopback port.
    // The client reads the server address from the registry (file-based under Mono), so the test writes those keys.
    public class BeltaLixTests
    {
        /// <summary>
        /// Binding port 0 lets the system pick a free loopback port; it is read and released for
        /// the server, or for a client call that must find nothing listening.
        /// </summary>
        static int WolnyPort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void KluczDlaPokojuIGosciaPrzezSerwer()
        {
            int port = WolnyPort();
            // The server knows one site, Hotel, with rooms 101 and 102; the tests issue keys only
            // for 101.
            using (var serwer = new ServeurEAC.Serveur(port, "EAC", new Dictionary<string, string[]> { { "Hotel", new[] { "101", "102" } } }))
            {
                try
                {
                    // APIControleAccess reads the native key in a 64-bit process, the Wow6432Node one otherwise.
                    using (RegistryKey r = Registry.LocalMachine.CreateSubKey(IntPtr.Size == 8 ? @"SOFTWARE\MELMEREL\EAC" : @"SOFTWARE\Wow6432Node\MELMEREL\EAC"))
                        r.SetValue("AdressContractSymelorControleAcces", serwer.Adresse);
                    // The second key gives the client the server's host, port and path, all stored
                    // as strings.
                    using (RegistryKey r = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MELMEREL\SymelorServiceControleAcces\DataClient"))
                    {
                        r.SetValue("ServerAdr", "127.0.0.1");
                        r.SetValue("ServerPort", port.ToString());
                        r.SetValue("serverChemin", ServeurEAC.Serveur.Chemin);
                    }

                    APIControleAccess api = new APIControleAccess();
                    // Both calls return 0 on success; an address that cannot be used gives -14, as
                    // TestServerZwracaBladOtwarcia shows.
                    Assert.Equal(0, api.OpenChannel(""));
                    Assert.Equal(0, api.TestServer());

                    ComHotelus hotelus = new ComHotelus();
                    string kod = "", duplikat = "", aff = "Jan Kowalski", opcja = "";
                    DateTime od = new DateTime(2026, 12, 13, 14, 0, 0);
                    Assert.Equal(0, hotelus.CreeClefLocauxHotelus("", "Hotel", "101", od, 3, "G1", ref kod, 1, 0, ref aff, ref opcja));
                    Assert.Equal("000001-101-2612161400", kod);
                    // The same request with the argument after the 1 set to 1 must return the code
                    // of the key already issued rather than a new one.
                    Assert.Equal(0, hotelus.CreeClefLocauxHotelus("", "Hotel", "101", od, 3, "G1", ref duplikat, 1, 1, ref aff, ref opcja));
                    Assert.Equal(kod, duplikat);

                    string ca = "", site = "", klucze = "";
                    string[] sites = null, infoSites = null, idKluczy = null, opisy = null;
                    Assert.Equal(0, api.GetListSite("", "", "", ref ca, ref site, ref sites, ref infoSites));
                    Assert.Equal(new[] { "Hotel" }, sites);
                    // The listing must hold exactly the one issued key, described as room and
                    // guest joined by a space, so the repeated request above added nothing.
                    Assert.Equal(0, api.GetListKey("", "", "", ref ca, ref site, ref idKluczy, ref opisy));
                    Assert.Equal(new[] { kod }, idKluczy);
                    Assert.Equal(new[] { "101 G1" }, opisy);
                    api.CloseChannel();
                }
                finally
                {
                    // With false, deleting a missing tree does not throw; a 32-bit process also
                    // removes the Wow6432Node copy, where its address value was written.
                    Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MELMEREL", false);
                    if (IntPtr.Size != 8) Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\MELMEREL", false);
                }
            }
        }

        [Fact]
        public void BezSerweraZwracaBladKlienta()
        {
            string kod = "x", aff = "", opcja = "";
            // Nothing listens on the fresh port, so the call fails with -1 and the ref code, set
            // to "x" beforehand, comes back empty.
            int rc = new ComHotelus().CreeClefLocauxHotelus("http://127.0.0.1:" + WolnyPort() + "/symelorControleAcces/V1/", "Hotel", "101", DateTime.Today, 1, "G1", ref kod, 1, 0, ref aff, ref opcja);
            Assert.Equal(-1, rc);
            Assert.Equal("", kod);
        }

        [Fact]
        public void TestServerZwracaBladOtwarcia()
        {
            try
            {
                // Writing a value that is not an address makes TestServer return -14.
                using (RegistryKey r = Registry.LocalMachine.CreateSubKey(IntPtr.Size == 8 ? @"SOFTWARE\MELMEREL\EAC" : @"SOFTWARE\Wow6432Node\MELMEREL\EAC"))
                    r.SetValue("AdressContractSymelorControleAcces", "pas une adresse");
                Assert.Equal(-14, new APIControleAccess().TestServer());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\MELMEREL", false);
                if (IntPtr.Size != 8) Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\MELMEREL", false);
            }
        }

        /// <summary>
        /// A null room or guest gives ErrEntrer_null and an empty one ErrEntrer_vide; each case
        /// fills the other field, so only one input is wrong.
        /// </summary>
        [Theory]
        [InlineData(null, "G1", ComHotelus.Err.ErrEntrer_null)]
        [InlineData("101", null, ComHotelus.Err.ErrEntrer_null)]
        [InlineData("", "G1", ComHotelus.Err.ErrEntrer_vide)]
        [InlineData("101", "", ComHotelus.Err.ErrEntrer_vide)]
        public void CreeClefLocauxHotelusOdrzucaBrakiWejscia(string p_Pokoj, string p_Gosc, int p_Kod)
        {
            string kod = "", aff = "", opcja = "";
            Assert.Equal(p_Kod, new ComHotelus().CreeClefLocauxHotelus("", "Hotel", p_Pokoj, DateTime.Today, 1, p_Gosc, ref kod, 1, 0, ref aff, ref opcja));
        }
    }
}
