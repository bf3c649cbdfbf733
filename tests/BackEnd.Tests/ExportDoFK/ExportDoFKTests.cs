using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using ExportDoFK;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The accounting export of 008 without the database: the files the exporters write from the postings that
    /// spFKPrzygotujDane gives (the DSExportFK table filled here as PobierzWynikiStandard fills it), and the byte
    /// mapping of the exporters' binary text files.
    /// </summary>
    public class ExportDoFKTests : IDisposable
    {
        private readonly string m_Katalog = Path.Combine(Path.GetTempPath(), "fk-" + Guid.NewGuid().ToString("N"));

        public ExportDoFKTests()
        {
            Directory.CreateDirectory(m_Katalog);
        }

        public void Dispose()
        {
            Directory.Delete(m_Katalog, true);
        }

        #region Dane
        private class XcelTestowy : ExportFKXcel
        {
            public DSExportFK Dane { get { return DaneStandardFK; } }
        }

        private class PlikBinarnyTestowy : ExportFKXMLBezSchematu
        {
            public void Zapisz(string p_strTekst, BinaryWriter p_Plik) { ZapiszDoPlikuBinarnego(p_strTekst, p_Plik); }
        }

        /// <summary>
        /// The postings of invoice FVS 1/2024 (net 100.00 at 23% and 50.00 at 8%): receivable 127.00 on the debit side,
        /// sales and VAT on the credit side.
        /// </summary>
        private static void Dekretacja(DSExportFK p_Dane)
        {
            DSExportFK.spFKPrzygotujDaneDataTable t = p_Dane.spFKPrzygotujDane;
            Action<string, decimal, bool, string, decimal> wiersz = (konto, kwota, wn, vat, procent) =>
            {
                DSExportFK.spFKPrzygotujDaneRow r = t.NewspFKPrzygotujDaneRow();
                r.DORID = 201; r.DORNazwa = "Faktura sprzedaży"; r.DOTID = 2; r.UnikalnyIdentyfikator = 700; r.ID = 7;
                r.PelnyNrDokumentu = "FVS 1/2024"; r.DataDokumentu = new DateTime(2024, 3, 5); r.KONNazwa = "Hotel \"Pod Lipą\"; Kraków";
                r.KONNIP = "526-000-00-00"; r.Konto = konto; r.Kwota = kwota; r.CzyPoStronieWN = wn; r.VATSymbol = vat; r.VATProcent = procent;
                t.Rows.Add(r);
            };
            wiersz("200-01", 177.00m, true, "", 0m);
            wiersz("730-23", 100.00m, false, "A", 23m);
            wiersz("222-23", 23.00m, false, "A", 23m);
            wiersz("730-08", 50.00m, false, "B", 8m);
            wiersz("222-08", 4.00m, false, "B", 8m);
        }

        #endregion

        /// <summary>
        /// Xcel: a header of the column names, then one ';'-separated line per posting; decimals with a dot, a field with a
        /// quote or semicolon quoted with its quotes doubled.
        /// </summary>
        [Fact]
        public void XcelPlikCsvZNaglowkiem()
        {
            string plik = Path.Combine(m_Katalog, "fk.csv");
            XcelTestowy eksport = new XcelTestowy();
            Dekretacja(eksport.Dane);
            Assert.True(eksport.ZapiszWyniki(plik));
            string[] linie = File.ReadAllLines(plik);
            Assert.Equal(string.Join(";", eksport.Dane.spFKPrzygotujDane.Columns.Cast<DataColumn>().Select(c => c.ColumnName)), linie[0]);
            Assert.Equal(6, linie.Length);
            Assert.Contains(";\"Hotel \"\"Pod Lipą\"\"; Kraków\";", linie[2]);
            Assert.Contains(";730-23;", linie[2]);
            Assert.Contains(";100.00;", linie[2]);
        }

        /// <summary>
        /// The binary text of the exporters (ZapiszDoPlikuBinarnego): code points up to 255 as that byte, the Polish
        /// letters above as their Windows 1250 bytes, any other character as a space; each line ends with CR LF.
        /// </summary>
        [Theory]
        [InlineData("Zażółć gęślą", new byte[] { 0x5A, 0x61, 0xBF, 0xF3, 0xB3, 0xE6, 0x20, 0x67, 0xEA, 0x9C, 0x6C, 0xB9, 0x0D, 0x0A })]
        [InlineData("ŁÓDŹ", new byte[] { 0xA3, 0xD3, 0x44, 0x8F, 0x0D, 0x0A })]
        [InlineData("€1", new byte[] { 0x20, 0x31, 0x0D, 0x0A })]
        public void TekstWPlikuBinarnym(string p_strTekst, byte[] p_Bajty)
        {
            using (MemoryStream pamiec = new MemoryStream())
            {
                using (BinaryWriter plik = new BinaryWriter(pamiec, Encoding.ASCII, true))
                    new PlikBinarnyTestowy().Zapisz(p_strTekst, plik);
                Assert.Equal(p_Bajty, pamiec.ToArray());
            }
        }
    }
}
