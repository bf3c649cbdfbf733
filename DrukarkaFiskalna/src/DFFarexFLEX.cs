namespace DrukarkaFiskalna
{
    /// <summary>
    /// Farex FLEX: protokół Farex TOPAZ; NIP na paragonie obsługuje DFFarexTopaz po typie.
    /// </summary>
    public class DFFarexFLEX : DFFarexTopaz
    {
        public override string NazwaDrukarki()
        {
            return "Farex FLEX";
        }
    }
}
