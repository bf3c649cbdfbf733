using System;

namespace Zamki
{
    /// <summary>
    /// Dane karty zamka: rodzaj karty, adres pokoju (budynek, piętro, pokój), zakres pięter karty
    /// dostępu piętra, okres ważności i kod karty
    /// </summary>
    public class ZamekKartaInfo
    {
        public EnumRodzajKartyZamka RodzajKarty = EnumRodzajKartyZamka.KartaGoscia;

        public Byte Budynek = 0;

        public Byte Pietro = 0;

        /// <summary>
        /// Pierwsze piętro karty dostępu piętra
        /// </summary>
        public Byte PietroOd = 0;

        /// <summary>
        /// Ostatnie piętro karty dostępu piętra
        /// </summary>
        public Byte PietroDo = 0;

        public Int64 Pokoj = 0;

        public DateTime DataOd = DateTime.MinValue;

        public DateTime DataDo = DateTime.MinValue;

        /// <summary>
        /// Kod zapisany na karcie (kod autoryzacji zamków obiektu)
        /// </summary>
        public String KodKarty = String.Empty;

        /// <summary>
        /// Kolejna karta tego samego pokoju, z kodem pierwszej
        /// </summary>
        public Boolean CzyDuplikat = false;
    }
}
