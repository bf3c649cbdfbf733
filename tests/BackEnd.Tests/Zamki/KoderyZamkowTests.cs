/*
 * Tests the lock encoders from their public calls alone, judging each by the bytes or text it
 * leaves in its card file under TMPDIR, or by what the network encoder reports it received. Each
 * test gets its own instance, so the constructor gives it a fresh card folder and resets the
 * static Parametry that all tests share. Tests that widen the time margins depend on that reset so
 * the tests after them are unaffected. The CR01 and CR02 encoders are shown to differ on failure:
 * CR01 throws, while CR02 returns null or throws a different exception type.
 */
using System;
using System.IO;
using System.Linq;
using KoderCISA;
using Narzedzia;
using Xunit;
using Zamki;

namespace BackEnd.Tests
{
    /// <summary>
    /// 039's door-lock encoders against their stand-ins: Elnoro CR01 (stubs/HTReader) and CR02 (stubs/MWIC_32), whose
    /// card is a file of its 24 bytes in TMPDIR (each test points TMPDIR at a fresh folder), Orbita's HotelReaderPack.exe
    /// (stubs/HotelReaderPack, its card a text file in TMPDIR) and the CISA encoder on the network (stubs/KoderCISA).
    /// Orbita's write and ObslugaKoderow's queue need the database: ZamkiBazaTests.
    /// </summary>
    public class KoderyZamkowTests : IDisposable
    {
        /// <summary>
        /// The guest-card period used across the tests. With both margins at zero, a card written
        /// with these dates reads back with exactly these dates.
        /// </summary>
        private static readonly DateTime Od = new DateTime(2025, 3, 7, 14, 0, 0), Do = new DateTime(2025, 3, 9, 11, 0, 0);
        private static readonly byte[] IdHotelu = { 0x01, 0xE2, 0x40 };   // the authorisation code 123456

        /// <summary>
        /// A new folder per test instance. The name comes from a new Guid, so parallel runs never
        /// share card files.
        /// </summary>
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "zamki-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved before the constructor changes TMPDIR, so that Dispose can put the previous value
        /// back.
        /// </summary>
        private readonly string m_TmpDir = Environment.GetEnvironmentVariable("TMPDIR");

        public KoderyZamkowTests()
        {
            Directory.CreateDirectory(m_Katalog);
            // The encoders look for their card and password files in TMPDIR, so pointing it at
            // this folder makes every file path below valid.
            Environment.SetEnvironmentVariable("TMPDIR", m_Katalog);
            // The runner loads Zamki.dll from a shadow copy: the native stand-ins go next to it, where Mono looks.
            string strKatalog = Path.GetDirectoryName(typeof(ZamekBazowa).Assembly.Location);
            // The copy happens only when the file is missing, because File.Copy without overwrite
            // throws if the target exists and the shadow copy folder can outlive a test.
            foreach (string strBiblioteka in new[] { "libHTReader.so", "libMWIC_32.so" })
                if (!File.Exists(Path.Combine(strKatalog, strBiblioteka)))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strBiblioteka), Path.Combine(strKatalog, strBiblioteka));
            // The authorisation code is written to cards as their code and checked against them:
            // KodKarty reads back as "123456", and the CISA encoder receives it as the card's last
            // field.
            Parametry.KodAutoryzacjiZamkow = "123456";
            // The CISA tests overwrite this with the encoder's address, and the constructor resets
            // it for the next test.
            Parametry.PAR_PortProgramatoraZamkow = "COM3,9600,8,N,1";
            // Zero margins keep written dates equal to the requested ones.
            // UkladKartyGosciaZRezerwamiCzasu and KartaCzasuMaDokladnyCzasBezKonca raise them for
            // their own test only.
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = 0;
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = 0;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TMPDIR", m_TmpDir);
            // Deleted recursively, so any card, password or executable left in the folder goes
            // with it.
            Directory.Delete(m_Katalog, true);
        }

        // The card files of the two Elnoro stand-ins: HTReader.card/.psw (CR01), MWIC_32.card/.psc (CR02).
        private string Karta(EnumRodzajZamka p_Rodzaj) { return Path.Combine(m_Katalog, p_Rodzaj == EnumRodzajZamka.ElnoroCr01 ? "HTReader.card" : "MWIC_32.card"); }
        /// <summary>
        /// The password file holds the 3-byte code the card is locked with. Tests write it to
        /// simulate a card that already belongs to a hotel.
        /// </summary>
        private string Haslo(EnumRodzajZamka p_Rodzaj) { return Path.Combine(m_Katalog, p_Rodzaj == EnumRodzajZamka.ElnoroCr01 ? "HTReader.psw" : "MWIC_32.psc"); }

        /// <summary>
        /// A blank card is 24 zero bytes, the same content KasujKarte leaves behind (see
        /// KartaSkasowana).
        /// </summary>
        private ZamekBazowa PolozCzystaKarte(EnumRodzajZamka p_Rodzaj)
        {
            File.WriteAllBytes(Karta(p_Rodzaj), new byte[24]);
            return ZamekBazowa.Utworz(p_Rodzaj);
        }

        private static ZamekKartaInfo KartaGoscia()
        {
            // Budynek and Pietro are bytes and Pokoj is a long, which is why the assertions
            // compare against (byte)1, (byte)2 and 15L.
            return new ZamekKartaInfo { RodzajKarty = EnumRodzajKartyZamka.KartaGoscia, Budynek = 1, Pietro = 2, Pokoj = 15, DataOd = Od, DataDo = Do };
        }

        #region Cards written, read and erased

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01)]
        [InlineData(EnumRodzajZamka.ElnoroCr02)]
        public void KartaGosciaZapisanaIOdczytana(EnumRodzajZamka p_Rodzaj)
        {
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            zamek.ZapiszKarte(KartaGoscia(), 0, 0);

            ZamekKartaInfo karta = zamek.CzytajKarte();
            Assert.Equal(EnumRodzajKartyZamka.KartaGoscia, karta.RodzajKarty);
            // KodKarty is never set on the info that is written. It comes back as the
            // authorisation code from Parametry.
            Assert.Equal(new object[] { (byte)1, (byte)2, 15L, Od, Do, "123456" }, new object[] { karta.Budynek, karta.Pietro, karta.Pokoj, karta.DataOd, karta.DataDo, karta.KodKarty });
        }

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01)]
        [InlineData(EnumRodzajZamka.ElnoroCr02)]
        public void KartaSkasowana(EnumRodzajZamka p_Rodzaj)
        {
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            zamek.ZapiszKarte(KartaGoscia(), 0, 0);

            zamek.KasujKarte();
            // Erasing zeroes the whole card rather than just its kind byte. After that, reading
            // returns null on both encoders, not an exception.
            Assert.Equal(new byte[24], File.ReadAllBytes(Karta(p_Rodzaj)));
            Assert.Null(zamek.CzytajKarte());
        }

        [Fact]
        public void KartaCISAZapisanaOdczytanaISkasowana()
        {
            using (Koder koder = new Koder(0))
            {
                Parametry.PAR_PortProgramatoraZamkow = koder.Adres;
                koder.PolozKarte();
                ZamekCISA zamek = (ZamekCISA)ZamekBazowa.Utworz(EnumRodzajZamka.CISA);

                // The command data is building|floor|room|from|to|code. The encoder receives the
                // dates compacted, so "2025-03-07 14:00" becomes "202503071400", and it receives
                // the authorisation code in place of the trailing 0.
                Assert.Equal("OK", zamek.Wykonaj(EnumRozkazyPOZ.ZapiszKarte, "1|2|15|2025-03-07 14:00|2025-03-09 11:00|0"));
                Assert.Equal(new[] { "1", "2", "15", "202503071400", "202503091100", "123456" }, koder.Karta);
                // The read answer gives the dates back in the command's own format and ends with 0
                // again, not with the stored code.
                Assert.Equal("OK|1|2|15|2025-03-07 14:00|2025-03-09 11:00|0", zamek.Wykonaj(EnumRozkazyPOZ.OdczytajKarte, ""));

                // After erasing, the encoder's card has no fields at all.
                Assert.Equal("OK", zamek.Wykonaj(EnumRozkazyPOZ.KasujKarte, ""));
                Assert.Empty(koder.Karta);
            }
        }

        [Fact]
        public void KartaOrbitaOdczytanaISkasowana()
        {
            // HotelReaderPack.exe runs from the working folder; a guest card written at another desk lies on the encoder.
            string strKatalogRoboczy = Environment.CurrentDirectory;
            // The executable is copied into the folder that becomes the current directory, since
            // that is where it runs from.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HotelReaderPack.exe"), Path.Combine(m_Katalog, "HotelReaderPack.exe"));
            // The text card is pipe-separated: kind, authorisation code, building, floor, room,
            // from and to with seconds, and a card code. Kind 1 with code 123456 reads back as a
            // guest card of this system.
            File.WriteAllText(Path.Combine(m_Katalog, "OrbitaRf.card"), "1|123456|1|2|15|2025-03-07 14:00:00|2025-03-09 11:00:00|A1B2C3");
            Parametry.PAR_KatalogProgramuSerwisowegoZamkow = "1";   // the Orbita lock type
            try
            {
                // The current directory is process-wide, which is why the finally block restores
                // it even when an assertion fails.
                Environment.CurrentDirectory = m_Katalog;
                ZamekBazowa zamek = ZamekBazowa.Utworz(EnumRodzajZamka.OrbitaRf);

                ZamekKartaInfo karta = zamek.CzytajKarte();
                Assert.Equal(new object[] { EnumRodzajKartyZamka.KartaGoscia, (byte)1, (byte)2, 15L, Od, Do }, new object[] { karta.RodzajKarty, karta.Budynek, karta.Pietro, karta.Pokoj, karta.DataOd, karta.DataDo });

                zamek.KasujKarte();
                // Unlike the CR encoders, a blank card here makes CzytajKarte throw a plain
                // Exception with the encoder's message, instead of returning null.
                Assert.Equal("Blank card", Assert.Throws<Exception>(() => zamek.CzytajKarte()).Message);

                // a card of another system (authorisation code) is refused by the encoder
                File.WriteAllText(Path.Combine(m_Katalog, "OrbitaRf.card"), "1|654321|1|2|15|2025-03-07 14:00:00|2025-03-09 11:00:00|A1B2C3");
                Assert.Equal("Card of another system", Assert.Throws<Exception>(() => zamek.CzytajKarte()).Message);
            }
            finally
            {
                Environment.CurrentDirectory = strKatalogRoboczy;
            }
        }

        [Fact]
        public void NieznanyRodzajKarty()
        {
            // A card of kind 3 (no such kind in EnumRodzajKartyZamka) of this hotel on both encoders.
            byte[] karta = new byte[24];
            // Byte 0 is the kind. Bytes 1–3 and the password file carry this hotel's ID, so
            // authorisation passes and only the kind can fail.
            karta[0] = 3;
            IdHotelu.CopyTo(karta, 1);
            foreach (EnumRodzajZamka rodzaj in new[] { EnumRodzajZamka.ElnoroCr01, EnumRodzajZamka.ElnoroCr02 })
            {
                File.WriteAllBytes(Karta(rodzaj), karta);
                File.WriteAllBytes(Haslo(rodzaj), IdHotelu);
            }

            ArgumentException blad = Assert.Throws<ArgumentException>(() => ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr01).CzytajKarte());
            Assert.Equal("Nieznany rodzaj karty: 3", blad.Message);
            // The same card makes CR01 throw an ArgumentException whose message includes the kind
            // number.
            Assert.Null(ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr02).CzytajKarte());   // CR02 logs its errors and reads nothing
        }

        #endregion

        #region Card byte layout and dates

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01, 0, 0, 0, 0)]               // CR01 leaves a guest card's times empty
        [InlineData(EnumRodzajZamka.ElnoroCr02, 0x13, 0x30, 0x11, 0x15)]   // CR02 repeats the hours and minutes
        public void UkladKartyGosciaZRezerwamiCzasu(EnumRodzajZamka p_Rodzaj, byte p_GodzOd, byte p_MinOd, byte p_GodzDo, byte p_MinDo)
        {
            // Worked example: from 14:00 minus 30 minutes is 13:30, written as BCD 0x13 0x30; to
            // 11:00 plus 15 minutes is 11:15, written as 0x11 0x15.
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = 30;
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaKoniec = 15;
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            zamek.ZapiszKarte(KartaGoscia(), 0, 0);

            // kind, hotel ID, building, floor, room, card no., off/on, from 2025-03-07 13:30 and to 2025-03-09 11:15 in BCD
            // (widened by the margins), from and to times, floor count
            Assert.Equal(new byte[] { 1, 0x01, 0xE2, 0x40, 1, 2, 15, 0, 0, 0x25, 0x03, 0x07, 0x13, 0x30, 0x25, 0x03, 0x09, 0x11, 0x15, p_GodzOd, p_MinOd, p_GodzDo, p_MinDo, 0 },
                File.ReadAllBytes(Karta(p_Rodzaj)));
            // Reading does not take the margins back off: the dates read are the widened ones.
            ZamekKartaInfo karta = zamek.CzytajKarte();
            Assert.Equal(Od.AddMinutes(-30), karta.DataOd);
            Assert.Equal(Do.AddMinutes(15), karta.DataDo);
        }

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01)]
        [InlineData(EnumRodzajZamka.ElnoroCr02)]
        public void KartaDostepuPieterZapisujePierwszePietroILiczbeKolejnych(EnumRodzajZamka p_Rodzaj)
        {
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            // Pokoj is set to 15 but is not written. Only the first floor goes into byte 5.
            zamek.ZapiszKarte(new ZamekKartaInfo { RodzajKarty = EnumRodzajKartyZamka.KartaDostepuPietra, Budynek = 1, PietroOd = 2, PietroDo = 5, Pokoj = 15, DataOd = Od, DataDo = Do }, 0, 0);

            byte[] bajty = File.ReadAllBytes(Karta(p_Rodzaj));
            Assert.Equal(new byte[] { 2, 1, 2, 0 }, new[] { bajty[0], bajty[4], bajty[5], bajty[6] });   // no room on a floor card
            // Byte 23 holds the count of floors after the first: 5 − 2 = 3. Reading rebuilds
            // PietroDo as 2 + 3 = 5.
            Assert.Equal(3, bajty[23]);
            ZamekKartaInfo karta = zamek.CzytajKarte();
            Assert.Equal(new[] { 2, 5 }, new[] { (int)karta.PietroOd, (int)karta.PietroDo });
        }

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01)]
        [InlineData(EnumRodzajZamka.ElnoroCr02)]
        public void KartaCzasuMaDokladnyCzasBezKonca(EnumRodzajZamka p_Rodzaj)
        {
            // The start margin is raised, yet DataOd reads back unchanged, so a time card takes no
            // margin. DataDo is not kept and reads back as MinValue.
            Parametry.PAR_RezerwaCzasowaProgramowaniaZamkaPoczatek = 30;
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            zamek.ZapiszKarte(new ZamekKartaInfo { RodzajKarty = EnumRodzajKartyZamka.KartaCzasu, DataOd = Od, DataDo = Do }, 0, 0);

            ZamekKartaInfo karta = zamek.CzytajKarte();
            Assert.Equal(EnumRodzajKartyZamka.KartaCzasu, karta.RodzajKarty);
            Assert.Equal(Od, karta.DataOd);
            Assert.Equal(DateTime.MinValue, karta.DataDo);
        }

        [Fact]
        public void KartaInicjalizacyjnaCR01NiesieIdHoteluPodMaskami()
        {
            ZamekBazowa zamek = PolozCzystaKarte(EnumRodzajZamka.ElnoroCr01);
            zamek.ZapiszKarte(new ZamekKartaInfo { RodzajKarty = EnumRodzajKartyZamka.KartaInicjalizacyjna }, 0, 0);

            byte[] bajty = File.ReadAllBytes(Karta(EnumRodzajZamka.ElnoroCr01));
            // Kind 11. Bytes 1–3 are the hotel ID XORed with 19, 37 and 55. Bytes 4–6 are the
            // inverted ID XORed with 0x45, 0x68 and 0x73.
            Assert.Equal(new byte[] { 11, 0x01 ^ 19, 0xE2 ^ 37, 0x40 ^ 55, 0x01 ^ 0xff ^ 0x45, 0xE2 ^ 0xff ^ 0x68, 0x40 ^ 0xff ^ 0x73 }, bajty.Take(7).ToArray());
            Assert.Equal(new byte[17], bajty.Skip(7).ToArray());   // no dates
        }

        #endregion

        #region Card password

        [Theory]
        [InlineData(EnumRodzajZamka.ElnoroCr01)]
        [InlineData(EnumRodzajZamka.ElnoroCr02)]
        public void NowaKartaDostajeKodHotelu(EnumRodzajZamka p_Rodzaj)
        {
            ZamekBazowa zamek = PolozCzystaKarte(p_Rodzaj);
            Assert.False(File.Exists(Haslo(p_Rodzaj)));   // factory code FF FF FF
            zamek.ZapiszKarte(KartaGoscia(), 0, 0);
            // The first write sets the card's password to the hotel ID, so later writes and reads
            // of that card authorise with it.
            Assert.Equal(IdHotelu, File.ReadAllBytes(Haslo(p_Rodzaj)));
        }

        [Fact]
        public void KartaInnegoHoteluOdrzucona()
        {
            foreach (EnumRodzajZamka rodzaj in new[] { EnumRodzajZamka.ElnoroCr01, EnumRodzajZamka.ElnoroCr02 })
            {
                File.WriteAllBytes(Karta(rodzaj), new byte[24]);
                // A password that is not the hotel ID makes the card belong to another hotel.
                File.WriteAllBytes(Haslo(rodzaj), new byte[] { 9, 9, 9 });
            }

            // both refuse with an exception; neither card is written
            ArgumentException blad = Assert.Throws<ArgumentException>(() => ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr01).ZapiszKarte(KartaGoscia(), 0, 0));
            Assert.Equal("Brak karty przy czytniku lub jej błędna autoryzacja", blad.Message);
            // CR02 refuses with InvalidOperationException rather than CR01's ArgumentException.
            Assert.Throws<InvalidOperationException>(() => ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr02).ZapiszKarte(KartaGoscia(), 0, 0));
            Assert.Equal(new byte[24], File.ReadAllBytes(Karta(EnumRodzajZamka.ElnoroCr01)));
            Assert.Equal(new byte[24], File.ReadAllBytes(Karta(EnumRodzajZamka.ElnoroCr02)));
            // CR02 also declines to read the foreign card, returning null.
            Assert.Null(ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr02).CzytajKarte());
        }

        [Fact]
        public void BezKartyNaKoderze()
        {
            // With no card file at all, CR01 throws and CR02 returns null, the same split as for a
            // foreign card.
            Assert.Throws<ArgumentException>(() => ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr01).CzytajKarte());
            Assert.Null(ZamekBazowa.Utworz(EnumRodzajZamka.ElnoroCr02).CzytajKarte());
        }

        #endregion

        #region CISA commands and lock kinds

        [Fact]
        public void PolecenieCISA()
        {
            using (Koder koder = new Koder(0))
            {
                Parametry.PAR_PortProgramatoraZamkow = koder.Adres;
                // ZamekCISA.Instance is read again after the using block, and its CzyMaster
                // follows whatever address is in Parametry at that moment.
                ZamekCISA zamek = ZamekCISA.Instance;
                Assert.True(zamek.CzyMaster);

                // no card on the encoder, bad command data, an unknown command: answered errors, marked done
                Assert.Equal("ERR|No card on the encoder", zamek.Wykonaj(EnumRozkazyPOZ.KasujKarte, ""));
                koder.PolozKarte();
                // A payload with only two of its six fields is answered with ERR, not with an
                // exception.
                Assert.StartsWith("ERR|", zamek.Wykonaj(EnumRozkazyPOZ.ZapiszKarte, "1|2"));
                Assert.Equal("ERR|Nieznane polecenie: 7", zamek.Wykonaj((EnumRozkazyPOZ)7, ""));
                // Polecenia records what the encoder received. The single entry comes from the
                // first call, made while the encoder had no card.
                Assert.Equal(new[] { "E" }, koder.Polecenia);   // nothing sent for the last two
            }
            // the encoder gone: no answer, so the command stays queued for a later pass
            Assert.Equal("", ZamekCISA.Instance.Wykonaj(EnumRozkazyPOZ.OdczytajKarte, ""));

            // Clearing the address turns CzyMaster off. It also leaves the shared parameter empty
            // for the tests that follow.
            Parametry.PAR_PortProgramatoraZamkow = "";
            Assert.False(ZamekCISA.Instance.CzyMaster);
        }

        [Fact]
        public void RodzajZamkaBezObslugi()
        {
            // The message ends with the enum member's name.
            NotSupportedException blad = Assert.Throws<NotSupportedException>(() => ZamekBazowa.Utworz(EnumRodzajZamka.SALTO));
            Assert.Equal("Nieobsługiwany rodzaj zamków: SALTO", blad.Message);
        }

        #endregion
    }
}
