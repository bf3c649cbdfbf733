/*
 * Report repair step whose before and after hooks, overriding those of NaprawianieBazowe, each
 * write one log line naming the stage and make no change to the database or files.
 */
namespace InstallHelper
{
    public class NaprawianieRaportow : NaprawianieBazowe
    {
        public override void NaprawPo(string serwer, 
                        string nazwaBazy, 
                        string login, 
                        string haslo, 
                        string katalogPlikow, 
                        string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie raportów po");
        }

        public override void NaprawPrzed(string serwer, 
                        string nazwaBazy, 
                        string login, 
                        string haslo, 
                        string katalogPlikow, 
                        string sposobAktualizacji)
        {
            Log.Zapisz("Naprawianie raportów przed");
        }
    }
}
