using System;

namespace DanePobrane
{
    //Klasa służy do przekazywania informacji o tym, czy przekroczono limit
    public class PrzekazanieInformacjiOLimicie
    {
        public Int64 ID;
        public EnumRodzajWiadomosciDlaKlienta RodzajWiadomosci;
        public String Opis = String.Empty;
        /// <summary>
        /// The defaults mean no message: ID 0, empty description and kind Brak.
        /// </summary>
        public PrzekazanieInformacjiOLimicie()
        {
            ID = 0;
            Opis = String.Empty;
            RodzajWiadomosci = EnumRodzajWiadomosciDlaKlienta.Brak;
        }
    }
}
