namespace DrukarkaFiskalna
{
    /// <summary>
    /// ELZAB z połączeniem RS albo TCP (adres bez COM): protokół ELZAB Mera E bez zmian.
    /// </summary>
    public class DFElzabSTX : DFElzabMeraE
    {
        public override string NazwaDrukarki()
        {
            return "ELZAB STX";
        }
    }
}
