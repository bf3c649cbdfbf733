/*
 * Feeds ChartGrid a fixed list of reservation cells through a stub data source and inspects how
 * Initialize lays them out. One day is split into slots from BeginHour in steps of ChartInterval
 * minutes. A booking marks the slots it covers, and the first and last of them are flagged as the
 * ends of its strip. Cells are read back through DaneWedlugID by numeric ID, and IDs without a
 * cell give null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Kontrolki;
using Kontrolki.ChartGrid.Components;
using Kontrolki.ChartGrid.Enums;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("Kontrolki018")]
    public class ChartGridTests
    {
        /// <summary>
        /// The stub returns the same list for any range, view or location, and the other members
        /// return null.
        /// </summary>
        private class ZrodloRezerwacji : IChartGridDataSource
        {
            public List<KomorkaGrafikaDane> Komorki = new List<KomorkaGrafikaDane>();
            public BazowaListaDanychDiagramu DaneDiagramu { get { return null; } }
            public int RodzajObiektu { get { return Kontrolki.ChartGrid.Components.RodzajObiektu.Hotel; } }
            public List<KomorkaGrafikaDane> PobierzListeRezerwacjiDoGrafika(DateTime dateFrom, DateTime dateTo, EnumRodzajWidokuDiagramu visibleType, int LOKID, bool CzyAnulowane) { return Komorki; }
            public ChartGridAppearanceSettings ApperanceSettings { get { return null; } }
            public bool CzyJestOtwarty(KomorkaGrafikaDane resource) { return true; }
            public DataSet ListaZasobowRezerwacji(long RZNID) { return null; }
        }

        [Fact]
        public void ChartGrid_Initialize_RozkladaRezerwacjeNaKomorkiZasobu()
        {
            DateTime dzien = new DateTime(2024, 6, 10);
            ZrodloRezerwacji zrodlo = new ZrodloRezerwacji();
            // The unbooked cell gives the resource its row, and the booked cell carries the
            // reservation.
            zrodlo.Komorki.Add(new KomorkaGrafikaDane { ZASID = 1, ZAS_Nazwa = "Sala", Period = dzien });
            zrodlo.Komorki.Add(new KomorkaGrafikaDane { ZASID = 1, ZAS_Nazwa = "Sala", Period = dzien, SortOrder = 100, IsBooked = true, BookedFrom = dzien.AddHours(9.5), BookedTo = dzien.AddHours(10.5), CustomerName = "Kowalski" });

            using (Form frm = new Form())
            {
                // With 30-minute steps and hours 9 to 10 the grid holds the slots 09:00, 09:30,
                // 10:00 and 10:30.
                ChartGrid cg = new ChartGrid { MaxDays = 1, ChartInterval = 30, BeginHour = 9, EndHour = 10 };
                cg.ZrodloDanychObiektUniwersalny = zrodlo;
                frm.Controls.Add(cg);
                frm.Show();
                cg.Initialize(dzien, dzien.AddDays(1), EnumRodzajWidokuDiagramu.Zasoby, default(EnumRodzajKolorowNaGrafiku));

                // IDs 0 to 4 are probed. Missing IDs give null and are skipped, and the rest are
                // sorted by time.
                List<KomorkaGrafikaDane> komorki = Enumerable.Range(0, 5).Select(i => cg.DaneWedlugID(i)).Where(k => k != null).OrderBy(k => k.BookingDate).ToList();
                Assert.Equal(new[] { "09:00", "09:30", "10:00", "10:30" }, komorki.Select(k => k.BookingDate.ToString("HH:mm")));
                // The booking runs from 9:30 to 10:30 and marks 09:30 and 10:00, not the slot
                // starting at 10:30.
                Assert.Equal(new[] { "09:30", "10:00" }, komorki.Where(k => k.IsBooked).Select(k => k.BookingDate.ToString("HH:mm")));
                Assert.All(komorki.Where(k => k.IsBooked), k => Assert.Equal("Kowalski", k.CustomerName));
                // After sorting, index 1 is 09:30, the first slot of the strip, and index 2 is
                // 10:00, the last.
                Assert.True(komorki[1].PierwszaKomorkaPaska);
                Assert.True(komorki[2].OstatniaKomorkaPaska);
                Assert.NotNull(cg.DataSource);
            }
        }

        [Fact]
        public void ChartGrid_InterwalGodzinny_PrzycinaRezerwacjeDoGodzinyKonca()
        {
            DateTime dzien = new DateTime(2024, 6, 10);
            ZrodloRezerwacji zrodlo = new ZrodloRezerwacji();
            zrodlo.Komorki.Add(new KomorkaGrafikaDane { ZASID = 1, ZAS_Nazwa = "Sala", Period = dzien });
            zrodlo.Komorki.Add(new KomorkaGrafikaDane { ZASID = 1, ZAS_Nazwa = "Sala", Period = dzien, SortOrder = 100, IsBooked = true, BookedFrom = dzien.AddHours(9), BookedTo = dzien.AddHours(12) });

            using (Form frm = new Form())
            {
                ChartGrid cg = new ChartGrid { MaxDays = 1, ChartInterval = 60, BeginHour = 9, EndHour = 10 };
                cg.ZrodloDanychObiektUniwersalny = zrodlo;
                frm.Controls.Add(cg);
                frm.Show();
                cg.Initialize(dzien, dzien.AddDays(1), EnumRodzajWidokuDiagramu.Zasoby, default(EnumRodzajKolorowNaGrafiku));

                List<KomorkaGrafikaDane> komorki = Enumerable.Range(0, 5).Select(i => cg.DaneWedlugID(i)).Where(k => k != null).ToList();
                // The booking runs from 9 to 12, but with hourly slots ending at hour 10 only the
                // 09:00 and 10:00 cells are marked.
                Assert.Equal(new[] { "09:00", "10:00" }, komorki.Where(k => k.IsBooked).Select(k => k.BookingDate.ToString("HH:mm")).OrderBy(t => t));
            }
        }
    }
}
