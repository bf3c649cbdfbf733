namespace DrukarkaFiskalna
{
    /// <summary>
    /// Skaner kodów Magellan 2300HS na RS: cyfry kodu jak w czytniku standardowym.
    /// </summary>
    public class CzytnikEANMagellan2300HS : CzytnikEANStandardowy
    {
        public override string NazwaCzytnika()
        {
            return "Magellan 2300HS";
        }
    }
}
