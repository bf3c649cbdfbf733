namespace SQLDostep
{
    /// <summary>
    /// Waga wpisu do logu (spLOG_Zapisz, trzeci parametr).
    /// </summary>
    public enum LogWaga : byte
    {
        Niska = 1,
        Srednia = 2,
        Wysoka = 3
    }

    /// <summary>
    /// Poziom informacji wpisu do logu (spLOG_Zapisz, czwarty parametr).
    /// </summary>
    public enum LogTyp : byte
    {
        Informacja = 1,
        Ostrzezenie = 2,
        Blad = 3
    }
}
