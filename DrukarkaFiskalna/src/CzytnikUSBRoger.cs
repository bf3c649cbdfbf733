namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Roger na USB (wirtualny COM): numer karty tekstem, bez zer wiodących.
    /// </summary>
    public class CzytnikUSBRoger : CzytnikRSTekstowy
    {
        public override string NazwaCzytnika()
        {
            return "Roger USB";
        }

        public override string OdczytajCzytnik()
        {
            return base.OdczytajCzytnik().TrimStart('0');
        }
    }
}
