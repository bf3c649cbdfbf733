namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Fitnet M na USB (wirtualny COM): numer karty wysyłany tekstem.
    /// </summary>
    public class CzytnikUSBFitnetM : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "Fitnet M USB";
        }
    }
}
