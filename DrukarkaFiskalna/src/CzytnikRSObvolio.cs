namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik uniwersalny: numer karty wysyłany tekstem po RS.
    /// </summary>
    public class CzytnikRSObvolio : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "Uniwersalny";
        }
    }
}
