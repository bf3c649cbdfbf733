/*
 * Contract a chart grid reads its data from: diagram data, an object kind, appearance settings, a
 * check whether a booking cell is open, and a resource DataSet for an id.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Kontrolki.ChartGrid.Enums;

namespace Kontrolki.ChartGrid.Components
{
    public interface IChartGridDataSource
    {
        BazowaListaDanychDiagramu DaneDiagramu { get; }
        int RodzajObiektu { get; }
        /// <summary>
        /// Returns the cells for a date range, a view kind, an integer location argument and a
        /// cancelled-items flag.
        /// </summary>
        List<KomorkaGrafikaDane> PobierzListeRezerwacjiDoGrafika(DateTime dateFrom, DateTime dateTo, EnumRodzajWidokuDiagramu visibleType, int LOKID, bool CzyAnulowane);
        ChartGridAppearanceSettings ApperanceSettings { get; }
        bool CzyJestOtwarty(KomorkaGrafikaDane resource);
        System.Data.DataSet ListaZasobowRezerwacji(Int64 RZNID);
    }
}
