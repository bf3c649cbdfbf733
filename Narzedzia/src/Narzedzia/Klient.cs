namespace Narzedzia
{
    /// <summary>
    /// Dane klienta wysyłane do serwera centrum (PolaczenieZS4HCentrum.EdycjaKlienta, jako JSON).
    /// </summary>
    public class Klient
    {
    }
}
