/*
 * Settings source the controls query through parameterless methods rather than properties, so an
 * implementation may compute each value on every call. The results are strings, bools, a byte, a
 * short and ints. Among them are seven weekend flags, one for each weekday, and two maximum counts
 * for columns and rows.
 */
namespace Kontrolki
{
    public interface IParametryKontrolek
    {
        bool PAR_CzyMozliwaRezerwacjaNakladajacaSieNaZakonczona();
        bool CzyRezerwacjeHostelowe();
        byte CoPokazywacNaDiagramieRezerwacji();
        int JezykKlawiaturyNumer();
        bool CzyGrafikiNaPrzyciskach();
        string FirmaNazwa1();
        string FirmaNazwa2();
        string FirmaNIP();
        string MiejsceWystawieniaFaktur();
        string WersjaProgramu();
        short NajmniejszaJednostkaGrafikaCzasu();
        string PAR_NazwaCechyR();
        string PAR_NazwaCechyP();
        string PAR_NazwaCechyK();
        bool PAR_CzyPoniedzialekWeekend();
        bool PAR_CzyWtorekWeekend();
        bool PAR_CzySrodaWeekend();
        bool PAR_CzyCzwartekWeekend();
        bool PAR_CzyPiatekWeekend();
        bool PAR_CzySobotaWeekend();
        bool PAR_CzyNiedzielaWeekend();
        int PAR_MaxIloscKolumnBonowania();
        int PAR_MaxIloscWierszyBonowania();
    }
}
