namespace DrukarkaFiskalna
{
    /// <summary>
    /// Posnet TEMO HS: obsługa jak Posnet TEMO.
    /// </summary>
    public class DFPOSNETTEMOHS : DFPosnetTemo
    {
        public override string NazwaDrukarki()
        {
            return "Posnet TEMO HS";
        }
    }
}
