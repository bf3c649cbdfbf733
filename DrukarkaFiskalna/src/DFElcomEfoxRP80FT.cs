namespace DrukarkaFiskalna
{
    /// <summary>
    /// Elcom Efox RP-80 FT: protokół POSNET Thermal bez zmian.
    /// </summary>
    public class DFElcomEfoxRP80FT : DFPosnetThermal
    {
        public override string NazwaDrukarki()
        {
            return "Elcom Efox RP-80 FT";
        }
    }
}
