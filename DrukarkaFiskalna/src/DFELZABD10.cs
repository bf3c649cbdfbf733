namespace DrukarkaFiskalna
{
    /// <summary>
    /// ELZAB D10: protokół ELZAB Mera E bez zmian.
    /// </summary>
    public class DFELZABD10 : DFElzabMeraE
    {
        public override string NazwaDrukarki()
        {
            return "ELZAB D10";
        }
    }
}
