namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Roger na RS: numer karty wysyłany tekstem.
    /// </summary>
    public class CzytnikRSROGER : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "Roger RS";
        }
    }
}
