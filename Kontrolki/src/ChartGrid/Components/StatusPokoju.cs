/*
 * Plain data holder for a status entry: numeric ID, short code, name and a color kept as an
 * integer. The parameterless constructor leaves zeros and empty strings.
 */
namespace Kontrolki.ChartGrid.Components
{
    public class StatusPokoju
    {
        public int ID = 0;
        public string Skrot = string.Empty;
        public string Nazwa = string.Empty;
        public int Kolor = 0;

        public StatusPokoju() { }

        public StatusPokoju(int pID, string pSkrot, string pNazwa, int KolorWPostaciInteger)
        {
            ID = pID;
            Skrot = pSkrot;
            Nazwa = pNazwa;
            Kolor = KolorWPostaciInteger;
        }
    }
}
