namespace DrukarkaFiskalna
{
    /// <summary>
    /// Optimus Vento: protokół POSNET Thermal bez zmian.
    /// </summary>
    public class DFVento : DFPosnetThermal
    {
        public override string NazwaDrukarki()
        {
            return "Optimus Vento";
        }
    }
}
