/*
 * Checks holiday detection in CzySwieto and the bitmap KodyQR draws from a module matrix. The
 * holiday theory passes fixed dates to CzyJestSwietemWyliczonym, including Easter Monday and
 * Corpus Christi, which move every year, and a second test shows that a time of day does not
 * change the answer. The weekend test installs a stub IParametryKontrolek through the static
 * ParametryKontrolek and adds to its shared ListaSwiat, so it restores both in finally. The
 * Kontrolki018 collection keeps xUnit from running these tests in parallel with the other control
 * tests that share that static state.
 */
using System;
using System.Drawing;
using Kontrolki;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class CzySwietoIKodyQRTests
    {
        [Theory]
        [InlineData(2024, 1, 1, true)]
        [InlineData(2024, 1, 6, true)]
        [InlineData(2024, 4, 1, true)]
        [InlineData(2024, 5, 30, true)]
        [InlineData(2025, 4, 21, true)]
        [InlineData(2025, 6, 19, true)]
        [InlineData(2024, 5, 3, true)]
        [InlineData(2024, 8, 15, true)]
        [InlineData(2024, 11, 11, true)]
        [InlineData(2024, 12, 26, true)]
        [InlineData(2024, 3, 31, false)]
        [InlineData(2024, 4, 2, false)]
        [InlineData(2024, 12, 24, false)]
        public void CzySwieto_WyliczaSwietaPolskie(int p_iRok, int p_iMiesiac, int p_iDzien, bool p_bSwieto)
        {
            // The expected flag comes straight from the InlineData rows; 2024-03-31 is Easter
            // Sunday, yet it is expected to be false, like the day after Easter Monday and
            // 2024-12-24.
            Assert.Equal(p_bSwieto, CzySwieto.CzyJestSwietemWyliczonym(new DateTime(p_iRok, p_iMiesiac, p_iDzien)));
        }

        [Fact]
        public void CzySwieto_DzienZGodzina_WielkanocIBozeCialo()
        {
            // A time of day is attached to check that only the date is compared: 2024-04-01 is
            // Easter Monday and 2024-05-30 is Corpus Christi (Easter plus 60 days).
            Assert.True(CzySwieto.CzyJestSwietemWyliczonym(new DateTime(2024, 4, 1, 14, 30, 0)));
            Assert.True(CzySwieto.CzyJestSwietemWyliczonym(new DateTime(2024, 5, 30, 8, 0, 0)));
        }

        [Fact]
        public void CzySwieto_WeekendyZParametrow_ALista_SwiatZastepujeWyliczenie()
        {
            try
            {
                // With the stub, only Saturday and Sunday are weekend days: 2024-06-15 is a
                // Saturday and 06-16 a Sunday, so both are free, 06-14 is a Friday and is not, and
                // 08-15 is free as a computed holiday.
                ParametryKontrolek.Ustaw(new ParametryWeekendu());
                Assert.True(CzySwieto.CzyJestWolny(new DateTime(2024, 6, 15)));
                Assert.True(CzySwieto.CzyJestWolny(new DateTime(2024, 6, 16)));
                Assert.False(CzySwieto.CzyJestWolny(new DateTime(2024, 6, 14)));
                Assert.True(CzySwieto.CzyJestWolny(new DateTime(2024, 8, 15)));

                // Once ListaSwiat has an entry it replaces the computed holidays: the listed
                // Friday becomes free even with a time of day, while 08-15 stops being a holiday
                // for CzyJestSwietem.
                ParametryKontrolek.ListaSwiat.Add(new DateTime(2024, 6, 14));
                Assert.True(CzySwieto.CzyJestWolny(new DateTime(2024, 6, 14, 12, 0, 0)));
                Assert.False(CzySwieto.CzyJestSwietem(new DateTime(2024, 8, 15)));
            }
            finally
            {
                // Resetting the parameters and clearing the shared list keeps later tests in the
                // collection from seeing this state.
                ParametryKontrolek.Ustaw(null);
                ParametryKontrolek.ListaSwiat.Clear();
            }
        }

        [Fact]
        public void KodyQR_RysujePodanaMacierz()
        {
            // The assertions below show that the version-1 matrix is 21 cells a side, four of them
            // on each edge being quiet zone, and that the first index is the row.
            DaneQRKod dane = new DaneQRKod(1);
            dane.MacierzModulowa[4][4] = true;
            dane.MacierzModulowa[5][7] = true;
            dane.MacierzModulowa[16][16] = true;

            using (Bitmap bmp = new KodyQR(dane).GetGraphic(2))
            {
                // With the quiet zone included, all 21 modules are drawn at 2 pixels each: 21 * 2
                // = 42.
                Assert.Equal(42, bmp.Width);
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(4 * 2, 4 * 2).ToArgb());
                // Cell [5][7] lands at x = 7*2+1, y = 5*2+1, so the second index is the column;
                // the transposed pixel (10, 14) stays white.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(7 * 2 + 1, 5 * 2 + 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(5 * 2, 7 * 2).ToArgb());
            }
            using (Bitmap bmp = new KodyQR(dane).GetGraphic(2, Color.Black, Color.White, false))
            {
                // Without the quiet zone, four modules are cut from each side: (21 - 8) * 2 = 26
                // pixels, so cell [4][4] becomes pixel (0,0) and cell [16][16] becomes (24,24).
                Assert.Equal((21 - 8) * 2, bmp.Width);
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(12 * 2, 12 * 2).ToArgb());
            }
        }

        /// <summary>
        /// Stub parameters in which only Saturday and Sunday are weekend days; every other member
        /// returns a neutral value.
        /// </summary>
        private class ParametryWeekendu : IParametryKontrolek
        {
            public bool PAR_CzySobotaWeekend() { return true; }
            public bool PAR_CzyNiedzielaWeekend() { return true; }
            public bool PAR_CzyPoniedzialekWeekend() { return false; }
            public bool PAR_CzyWtorekWeekend() { return false; }
            public bool PAR_CzySrodaWeekend() { return false; }
            public bool PAR_CzyCzwartekWeekend() { return false; }
            public bool PAR_CzyPiatekWeekend() { return false; }
            public bool PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona() { return false; }
            public bool CzyRezerwacjeHostelowe() { return false; }
            public byte CoPokazywacNaDiagramieRezerwacji() { return 0; }
            public int JezykKlawiaturyNumer() { return 0; }
            public bool CzyGrafikiNaPrzyciskach() { return true; }
            public string FirmaNazwa1() { return ""; }
            public string FirmaNazwa2() { return ""; }
            public string FirmaNIP() { return ""; }
            public string MiejsceWystawieniaFaktur() { return ""; }
            public string WersjaProgramu() { return ""; }
            public short NajmniejszaJednostkaGrafikaCzasu() { return 0; }
            public string PAR_NazwaCechyR() { return ""; }
            public string PAR_NazwaCechyP() { return ""; }
            public string PAR_NazwaCechyK() { return ""; }
            public int PAR_MaxIloscKolumnBonowania() { return 0; }
            public int PAR_MaxIloscWierszyBonowania() { return 0; }
        }
    }
}
