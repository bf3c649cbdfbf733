namespace PrintSpooler
{
    /// <summary>
    /// Rodzaje linijek rachunku do wydruku (kolumna RodzajLinijki), numerowane jak typy pozycji
    /// linijek sprzedaży (DLT_ID, EnumTypyPozycjiLinijekSprzedazy).
    /// </summary>
    enum etLinijkiTypy : byte
    {
        ltZestawGl = 2,
        ltPizza = 3,
        ltDowoz = 8,
        ltSaldoBezRachunku = 9,
        ltAutomat = 10,
        ltAutomatZestawUsadzony = 11,
        ltOpakowanie = 12
    }
}
