namespace DrukarkaFiskalna
{
    /// <summary>
    /// CleanCash (jednostka kontrolna typu A): w drzewie nie ma jej protokołu, więc działa jak drukarka wirtualna - nic nie wysyła.
    /// </summary>
    public class DFCleanCashA : DFWirtualna
    {
        public override string NazwaDrukarki()
        {
            return "CleanCash typ A";
        }
    }
}
