using System;
using System.IO;
using System.Text;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>036's ZalveTo.exe (E555 card encoder) run from its start, against the HTESReader stand-in (stubs/HTESReader).</summary>
    public class ZalveToKoderTests : IDisposable
    {
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "zalveto-" + Guid.NewGuid().ToString("N"));

        // Runs the exe with TMPDIR in a fresh folder (where both ZALVETO.ODP and the card on the encoder live).
        private string Uruchom(string p_argumenty)
        {
            Directory.CreateDirectory(m_Katalog);
            string plik = Path.Combine(m_Katalog, "ZALVETO.ODP");
            File.Delete(plik);
            ProgramTestowy.Uruchom(Path.Combine(ProgramTestowy.Bin("ZalveTo"), "ZalveTo.exe"), p_argumenty, m_Katalog, "TMPDIR=" + m_Katalog);
            if (!File.Exists(plik)) return null;
            using (var czytnik = new BinaryReader(File.OpenRead(plik), Encoding.UTF8))
                return czytnik.ReadString();
        }

        public void Dispose()
        {
            if (Directory.Exists(m_Katalog)) Directory.Delete(m_Katalog, true);
        }

        [Fact]
        public void KartaGoscia()
        {
            // 74565 = 0x012345; checkout 2026-12-20 11:30 in BCD: 0x26 0x12 0x20 0x11 0x30.
            Assert.Equal("0|", Uruchom("74565 1 2 3 15 2026-12-20 11:30 3 16 0 0 0 0 0 0 1"));
            Assert.Equal("0|1,35,69,1,2,3,15,38,18,32,17,48,3,16,0,0,0,0,0,0,1,0,0,0,", Uruchom("74565 13"));
        }

        [Fact]
        public void OdczytKarty()
        {
            Directory.CreateDirectory(m_Katalog);
            byte[] karta = new byte[24];
            for (int i = 0; i < karta.Length; i++) karta[i] = (byte)(i * 10);
            karta[0] = 0; karta[1] = 0; karta[2] = 0x0A;
            File.WriteAllBytes(Path.Combine(m_Katalog, "HTESReader.card"), karta);
            Assert.Equal("0|0,0,10,30,40,50,60,70,80,90,100,110,120,130,140,150,160,170,180,190,200,210,220,230,", Uruchom("10 13"));
        }

        [Theory]
        [InlineData(null, "1001|")]     // no card on the encoder
        [InlineData("10 2", "1002|")]   // an init card of system 10 read by system 11
        public void KodBleduKoderaZapisanyGdyPowyzej999(string p_zapis, string p_poczatek)
        {
            if (p_zapis != null) Assert.Equal("0|", Uruchom(p_zapis));
            Assert.StartsWith(p_poczatek, Uruchom("11 13"));
        }

        [Theory]
        [InlineData("74565 7")]   // unknown card type
        [InlineData("x 13")]      // application number not a number
        [InlineData("74565")]     // fewer than 2 parameters
        public void BlednyRodzajKartyBezOdpowiedzi(string p_argumenty)
        {
            Assert.Null(Uruchom(p_argumenty));
        }
    }
}
