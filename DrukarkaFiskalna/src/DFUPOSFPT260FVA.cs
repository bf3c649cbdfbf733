namespace DrukarkaFiskalna
{
    /// <summary>
    /// UPOS FP-T260 FVA: protokół CYGNUS z domyślnymi ustawieniami portu jak UPOS ERIDA.
    /// </summary>
    public class DFUPOSFPT260FVA : DFUposERIDA
    {
        public override string NazwaDrukarki()
        {
            return "UPOS FP-T260 FVA";
        }
    }
}
