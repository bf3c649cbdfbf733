namespace KasyECR
{
    /// <summary>
    /// Typy kas ECR - wartości SSP_SSTID stanowisk sprzedaży, które są kasami
    /// </summary>
    public enum EnumTypyKas : byte
    {
        ECR_Novitus = 3,
        ECR_Sharp = 4,
        ECR_Elzab64 = 5,
        ECR_Combo = 6,
        ECR_Bingo55 = 8,
        ECR_Elzab64Ostatni = 10,
        ECR_Bingo30HS = 11,
        ECR_Emar44 = 12,
        ECR_Comtrex = 14
    }

    /// <summary>
    /// Moduł programu w zapisie dziennika operacji (spLOG_Zapisz)
    /// </summary>
    public enum EnumTypyOperacjiLOG : byte
    {
        RegulacjeECR = 16
    }

    /// <summary>
    /// Rodzaj zdarzenia w zapisie dziennika operacji (spLOG_Zapisz)
    /// </summary>
    public enum EnumTypyZdarzenLOG : byte
    {
        InformacjaOpracji = 1
    }
}
