namespace Przyklady
{
    public static class Przyklad033
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
