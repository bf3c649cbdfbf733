/*
 * A file-repair step whose before and after hooks only write a fixed line through the Log
 * inherited from NaprawianieBazowe.
 */
namespace InstallHelper
{
    public class NaprawianiePlikow : NaprawianieBazowe
    {
        public override void NaprawPo(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie plików po");
        }

        public override void NaprawPrzed(string serwer, string nazwaBazy, string login, string haslo, string katalogPlikow, string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie plików przed");
        }
    }
}
