namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik BiBi MicroMade na RS: numer karty wysyłany tekstem.
    /// </summary>
    public class CzytnikRSBiBiMicroMade : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "BiBi MicroMade";
        }
    }
}
