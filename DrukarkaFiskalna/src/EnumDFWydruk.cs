namespace DrukarkaFiskalna
{
    /// <summary>
    /// Rodzaj wydruku niefiskalnego zlecanego przez PrintSpooler; wartość trafia do NumerDF linijki,
    /// więc Normalny_DisNONE kieruje wydruk na drugą drukarkę.
    /// </summary>
    public enum EnumDFWydruk : byte
    {
        Normalny = 1,
        Normalny_DisNONE = 2
    }
}
