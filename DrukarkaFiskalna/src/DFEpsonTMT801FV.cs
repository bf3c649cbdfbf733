namespace DrukarkaFiskalna
{
    /// <summary>
    /// Epson TM-T801FV: protokół POSNET Thermal; różnice (kaucje, zwrot opakowań, podsumowanie) rozpoznaje DFPosnetThermal po typie.
    /// </summary>
    public class DFEpsonTMT801FV : DFPosnetThermal
    {
        public override string NazwaDrukarki()
        {
            return "Epson TM-T801FV";
        }
    }
}
