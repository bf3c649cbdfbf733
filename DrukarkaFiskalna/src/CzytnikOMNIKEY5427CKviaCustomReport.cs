namespace DrukarkaFiskalna
{
    /// <summary>
    /// Omnikey 5427 CK w trybie Custom Report: numer karty czytany przez PC/SC jak w CzytnikOMNIKEY5427CK.
    /// </summary>
    public class CzytnikOMNIKEY5427CKviaCustomReport : CzytnikOMNIKEY5427CK
    {
        public override string NazwaCzytnika()
        {
            return "Omnikey 5427 CK (Custom Report)";
        }
    }
}
