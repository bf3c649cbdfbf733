namespace Przyklady
{
    public static class Przyklad008
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
