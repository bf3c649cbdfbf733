namespace DrukarkaFiskalna
{ 
    public class CzytnikRSUniwersalnyBezWysylania : CzytnikRSAbstrakcyjny
    {
        /// <summary>
        /// Odbiera dane z portu bez ich interpretacji i zwraca pusty string.
        /// </summary>
        /// <returns></returns>
        public override string OdczytajCzytnik()
        {
            // The data is read so the port buffer is emptied, but it is always thrown away.
            OdbierzRS();
            return string.Empty;
        }

        public override string NazwaCzytnika()
        {
            return "Uniwersalny bez wysyłania ";
        }
    }
}
