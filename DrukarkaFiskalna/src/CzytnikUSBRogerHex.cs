namespace DrukarkaFiskalna
{
    /// <summary>
    /// Czytnik Roger na USB: dziesiętny numer karty zamieniany na szesnastkowy (np. 255 - FF).
    /// </summary>
    public class CzytnikUSBRogerHex : CzytnikUSBRoger
    {
        public override string NazwaCzytnika()
        {
            return "Roger USB Hex";
        }

        public override string OdczytajCzytnik()
        {
            string Odczyt = base.OdczytajCzytnik();
            ulong Numer;
            if (ulong.TryParse(Odczyt, out Numer)) return Numer.ToString("X");
            return Odczyt;
        }
    }
}
