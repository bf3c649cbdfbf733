using System.Collections.Generic;
using System.Data;
using InstallHelper;
using Podstawa;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The rules the start procedure's update check rests on.</summary>
    public class WersjaPlikowTests
    {
        // Versions compare part by part; a checksum or an empty text is no version and compares as equal.
        [Theory]
        [InlineData("1.2.10.0", "1.2.9.0", 1)]
        [InlineData("1.2.9.0", "1.2.10.0", -1)]
        [InlineData("2.0.0.0", "2.0.0.0", 0)]
        [InlineData("4750921", "1.0.0.0", 0)]
        [InlineData("", "1.0.0.0", 0)]
        public void PorownanieWersji(string p_strWersja1, string p_strWersja2, int p_iZnak)
        {
            int wynik = WersjaPlikow.PorownajWersje(p_strWersja1, p_strWersja2);
            Assert.Equal(p_iZnak, wynik > 0 ? 1 : (wynik < 0 ? -1 : 0));
        }

        // Only a file queued for download counts, and only when the station holds a higher version of it
        // than the database.
        [Theory]
        [InlineData("A.dll", "1.0.0.5", "1.0.0.4", true, true)]
        [InlineData("A.dll", "1.0.0.3", "1.0.0.4", true, false)]
        [InlineData("A.dll", "1.0.0.5", "1.0.0.4", false, false)]
        [InlineData("A.dat", "123", "456", true, false)]
        public void NowszePlikiNaStanowiskuNizWBazie(string p_strPlik, string p_strWersjaStanowiska, string p_strWersjaBazy, bool p_bDoPobrania, bool p_bNowsze)
        {
            var dsStanowiska = new DSPlikiAktualizacji();
            dsStanowiska.Pliki.AddPlikiRow(p_strPlik, p_strWersjaStanowiska, string.Empty);
            var dsBazy = new DataSet();
            DataTable tabela = dsBazy.Tables.Add("T");
            tabela.Columns.Add("PLK_Nazwa");
            tabela.Columns.Add("PLK_Hash");
            tabela.Columns.Add("PLK_Wersja");
            tabela.Rows.Add(p_strPlik, string.Empty, p_strWersjaBazy);
            var doPobrania = new List<string>();
            if (p_bDoPobrania) doPobrania.Add(p_strPlik);

            Assert.Equal(p_bNowsze, WersjaPlikow.CzyAplikacjaMaNowszePlikiNizBaza(dsStanowiska, dsBazy, doPobrania));
        }
    }
}
