namespace DrukarkaFiskalna
{
    /// <summary>
    /// CleanCash w trybie szkoleniowym: jak CleanCash typ A.
    /// </summary>
    public class DFCleanCashTraining : DFCleanCashA
    {
        public override string NazwaDrukarki()
        {
            return "CleanCash tryb szkoleniowy";
        }
    }
}
