namespace Kontrolki.ChartGrid.Components
{
    /// <summary>
    /// Rodzaje obiektu, które podaje IChartGridDataSource.RodzajObiektu. Obiekt hotelowy ma
    /// rezerwacje rozpisywane na przedziały czasowe (ChartGridIntervalHelper).
    /// </summary>
    public static class RodzajObiektu
    {
        public const int Hotel = 1;
    }
}
