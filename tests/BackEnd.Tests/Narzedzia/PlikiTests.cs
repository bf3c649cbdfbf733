/*
 * Exercises file helpers from Narzedzia against real files: zip packing and unpacking with
 * PlikZip, reading dBase III files into a DataSet with DBF, and drawing a QR bitmap with
 * QRGenerator. Each test instance gets its own temporary folder, made in the constructor and
 * removed with all its contents by Dispose. Plik and PlikDBF write their inputs there, so no two
 * tests share files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class PlikiTests : IDisposable
    {
        /// <summary>
        /// Unique per instance because of the GUID in its 32-hex-digit form. xUnit builds a new
        /// instance for every test, so each test starts with an empty folder.
        /// </summary>
        private readonly string m_strKatalog = Path.Combine(Path.GetTempPath(), "pliki021_" + Guid.NewGuid().ToString("N"));

        public PlikiTests() { Directory.CreateDirectory(m_strKatalog); }

        /// <summary>
        /// The delete is recursive, so the subfolders made by Plik and the unpack target go with
        /// it.
        /// </summary>
        public void Dispose() { Directory.Delete(m_strKatalog, true); }

        /// <summary>
        /// Writes text under the test folder and returns its full path. The name may hold
        /// subfolders, which are made first.
        /// </summary>
        private string Plik(string p_strNazwa, string p_strTresc)
        {
            string s = Path.Combine(m_strKatalog, p_strNazwa);
            Directory.CreateDirectory(Path.GetDirectoryName(s));
            File.WriteAllText(s, p_strTresc);
            return s;
        }

        // Files from several folders are packed at the archive root and unpacked flat into the folder given;
        // packed to bytes, the first entry is unpacked into a file.
        [Fact]
        public void PlikZipPakujeIRozpakowuje()
        {
            // The third path is never written, so packing is expected to succeed even when a
            // listed file is missing.
            List<string> pliki = new List<string> { Plik("a/x.txt", "zawartość x"), Plik("b/y.txt", "zawartość y"), Path.Combine(m_strKatalog, "brak.txt") };
            string strZip = Path.Combine(m_strKatalog, "paczka.zip");
            string strCel = Path.Combine(m_strKatalog, "cel");
            PlikZip zip = new PlikZip();

            Assert.True(zip.Pakuj(pliki, strZip));
            // The target is passed by ref, so Wypakuj may change it; the asserts below read from
            // whatever it holds after the call.
            Assert.True(zip.Wypakuj(strZip, ref strCel));
            Assert.Equal("zawartość x", File.ReadAllText(Path.Combine(strCel, "x.txt")));
            Assert.Equal("zawartość y", File.ReadAllText(Path.Combine(strCel, "y.txt")));

            // GetRange(1, 1) keeps only y.txt, and this overload returns the archive as bytes
            // instead of writing a file.
            byte[] bajty = new PlikZip().Pakuj(pliki.GetRange(1, 1));
            string strWynik = Path.Combine(m_strKatalog, "wynik.txt");
            // Only the first entry is unpacked, to the exact file name given, so with one entry
            // the content is y's.
            Assert.True(new PlikZip().Wypakuj(new MemoryStream(bajty), strWynik));
            Assert.Equal("zawartość y", File.ReadAllText(strWynik));
        }

        /// <summary>A dBase III file: NAZWA C(10), CENA N(8,2), DATA D; records as given (first byte '*' = deleted).</summary>
        private string PlikDBF(params byte[][] p_tab_rekordy)
        {
            string[] nazwy = { "NAZWA", "CENA", "DATA" };
            char[] typy = { 'C', 'N', 'D' };
            byte[] dlugosci = { 10, 8, 8 };
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // Version byte 0x03 opens a dBase III header.
            bw.Write((byte)0x03); bw.Write(new byte[] { 124, 3, 5 });
            // The record count goes in as a 32-bit little-endian integer, which is how
            // BinaryWriter writes an int.
            bw.Write(p_tab_rekordy.Length);
            // The header length is 32 bytes of file header, 32 per field descriptor and the 0x0D
            // terminator: 32 + 96 + 1 = 129 for three fields.
            bw.Write((short)(32 + 32 * nazwy.Length + 1));
            // The record length is 27: one deletion-flag byte plus the field widths 10 + 8 + 8.
            bw.Write((short)27);
            // Pads the file header to its full 32 bytes.
            bw.Write(new byte[20]);
            for (int i = 0; i < nazwy.Length; i++)
            {
                // Each field descriptor is 32 bytes: an 11-byte zero-filled name, the type letter,
                // 4 reserved bytes, the width, the decimal count and 14 reserved bytes.
                byte[] nazwa = new byte[11];
                Encoding.ASCII.GetBytes(nazwy[i]).CopyTo(nazwa, 0);
                bw.Write(nazwa); bw.Write((byte)typy[i]); bw.Write(new byte[4]);
                // Only CENA, at index 1, gets 2 decimals, which makes it N(8,2).
                bw.Write(dlugosci[i]); bw.Write((byte)(i == 1 ? 2 : 0)); bw.Write(new byte[14]);
            }
            // 0x0D ends the field descriptors; the records follow directly, and 0x1A after them
            // marks the end of the file.
            bw.Write((byte)0x0D);
            // Records are written exactly as given, so each must be 27 bytes or every later field
            // offset shifts.
            foreach (byte[] r in p_tab_rekordy) bw.Write(r);
            bw.Write((byte)0x1A);
            string s = Path.Combine(m_strKatalog, "towary.dbf");
            File.WriteAllBytes(s, ms.ToArray());
            return s;
        }

        /// <summary>
        /// Builds one 27-byte record: the flag character, the name padded with spaces or cut to 10
        /// bytes, the price right-aligned in 8 characters ("4.50" becomes four spaces then 4.50),
        /// and the date text unchanged, which must therefore be 8 characters.
        /// </summary>
        private static byte[] Rekord(char p_cZnacznik, byte[] p_nazwa, string p_strCena, string p_strData)
        {
            List<byte> r = new List<byte> { (byte)p_cZnacznik };
            byte[] nazwa = new byte[10];
            for (int i = 0; i < 10; i++) nazwa[i] = i < p_nazwa.Length ? p_nazwa[i] : (byte)' ';
            r.AddRange(nazwa);
            r.AddRange(Encoding.ASCII.GetBytes(p_strCena.PadLeft(8)));
            r.AddRange(Encoding.ASCII.GetBytes(p_strData));
            return r.ToArray();
        }

        // A DBF file is read into a table of the name given: columns by field type, deleted records skipped.
        [Fact]
        public void DBFWczytywanyDoDataSet()
        {
            string s = PlikDBF(Rekord(' ', Encoding.ASCII.GetBytes("Chleb"), "4.50", "20240305"),
                Rekord('*', Encoding.ASCII.GetBytes("Usuniety"), "1.00", "20240101"),
                Rekord(' ', Encoding.ASCII.GetBytes("Mleko"), "12.25", "20241231"));

            DataSet ds = DBF.PobierzPlikDBF(s, "TOWARY", EnumRodzajKodowania.Brak);

            DataTable t = ds.Tables["TOWARY"];
            // The field types map C to string, N to decimal and D to DateTime.
            Assert.Equal(new[] { typeof(string), typeof(decimal), typeof(DateTime) }, new[] { t.Columns["NAZWA"].DataType, t.Columns["CENA"].DataType, t.Columns["DATA"].DataType });
            // The second record is flagged '*', so three records written give two rows, in file
            // order.
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(new object[] { "Chleb", 4.50m, new DateTime(2024, 3, 5) }, t.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Mleko", 12.25m, new DateTime(2024, 12, 31) }, t.Rows[1].ItemArray);
        }

        // A record with a blank date is read with its other fields; the date stays empty.
        [Fact]
        public void DBFPustaData()
        {
            // Eight spaces fill the date field. The record keeps its name and price, and its date
            // is read as DBNull.
            string s = PlikDBF(Rekord(' ', Encoding.ASCII.GetBytes("Chleb"), "4.50", "        "));

            Assert.Equal(new object[] { "Chleb", 4.50m, DBNull.Value }, DBF.PobierzPlikDBF(s, "T", EnumRodzajKodowania.Brak).Tables[0].Rows[0].ItemArray);
        }

        // Texts in DOS code pages are turned into Polish letters; a file that isn't there gives no tables.
        [Theory]
        [InlineData(EnumRodzajKodowania.Latin2, new byte[] { 0xBD, 0xA2, 0x88, (byte)'w' })]
        [InlineData(EnumRodzajKodowania.Mazovia, new byte[] { 0xA1, 0xA2, 0x92, (byte)'w' })]
        public void DBFKodowanieZnakow(EnumRodzajKodowania p_kodowanie, byte[] p_nazwa)
        {
            // Each case gives the name in that code page's own bytes, and both must read back as
            // the same Polish word.
            string s = PlikDBF(Rekord(' ', p_nazwa, "1", "20240305"));

            Assert.Equal("Żółw", DBF.PobierzPlikDBF(s, "T", p_kodowanie).Tables[0].Rows[0]["NAZWA"]);
            // A missing file raises nothing; the result is a DataSet with no tables.
            Assert.Empty(DBF.PobierzPlikDBF(s + ".brak", "T", p_kodowanie).Tables);
        }

        // A QR code bitmap: square, 20 pixels a module, light quiet zone, dark modules.
        [Fact]
        public void QRGeneratorDajeBitmape()
        {
            using (Bitmap b = new QRGenerator(EnumPoziomKorekcji.M).Generuj("https://example.org/021"))
            {
                Assert.Equal(b.Width, b.Height);
                // Every module is 20 × 20 pixels, so the side is a whole number of modules.
                Assert.Equal(0, b.Width % 20);
                // Pixel (0,0) lies in the quiet zone, which must be white.
                Assert.Equal(Color.White.ToArgb(), b.GetPixel(0, 0).ToArgb());
                // 4 * 20 + 1 falls one pixel inside module (4, 4). That is the first module past a
                // four-module quiet zone, where QR places the dark outer corner of the top-left
                // finder pattern.
                Assert.Equal(Color.Black.ToArgb(), b.GetPixel(4 * 20 + 1, 4 * 20 + 1).ToArgb());
            }
        }
    }
}
