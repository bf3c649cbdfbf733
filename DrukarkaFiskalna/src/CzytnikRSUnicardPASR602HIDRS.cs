namespace DrukarkaFiskalna
{
    /// <summary>
    /// Unicard PASR-602 HID w wersji RS: ta sama ramka co PASR-702M-RS ('*' numer LF CR).
    /// </summary>
    public class CzytnikRSUnicardPASR602HIDRS : CzytnikUnicardPASR702MRS
    {
        public override string NazwaCzytnika()
        {
            return "Unicard PASR-602 HID RS";
        }
    }
}
