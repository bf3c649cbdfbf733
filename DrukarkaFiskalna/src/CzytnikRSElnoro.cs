namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Elnoro na RS: numer karty wysyłany tekstem.
    /// </summary>
    public class CzytnikRSElnoro : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "Elnoro";
        }
    }
}
