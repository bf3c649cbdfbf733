namespace Przyklady
{
    public static class Przyklad013
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
