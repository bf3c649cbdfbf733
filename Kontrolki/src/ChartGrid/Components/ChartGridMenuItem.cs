using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Pozycja menu kontekstowego grafiku. Kolejność w menu bierze się z MergeOrder; pozycje
    /// OnlyForReservation są dostępne tylko nad rezerwacją.
    /// </summary>
    public class ChartGridMenuItem : MenuItem
    {
        public ChartGridMenuItem(string text, EventHandler onClick, int order, bool onlyForReservation)
            : base(text, onClick)
        {
            MergeOrder = order;
            OnlyForReservation = onlyForReservation;
        }

        public bool OnlyForReservation { get; set; }
    }

    /// <summary>
    /// Porządkuje pozycje menu rosnąco po MergeOrder.
    /// </summary>
    public class ChartGridMenuItemComparer : IComparer<ChartGridMenuItem>
    {
        public int Compare(ChartGridMenuItem x, ChartGridMenuItem y)
        {
            return x.MergeOrder.CompareTo(y.MergeOrder);
        }
    }

    /// <summary>
    /// Porządkuje komórki jednego zasobu po kolumnie grafiku (Location.X), czyli w czasie.
    /// </summary>
    public class ChartGridResourceComparer : IComparer<KomorkaGrafikaDane>
    {
        public int Compare(KomorkaGrafikaDane x, KomorkaGrafikaDane y)
        {
            return x.Location.X.CompareTo(y.Location.X);
        }
    }
}
