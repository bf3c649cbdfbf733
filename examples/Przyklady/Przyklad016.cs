namespace Przyklady
{
    public static class Przyklad016
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
