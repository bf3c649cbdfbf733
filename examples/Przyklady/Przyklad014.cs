namespace Przyklady
{
    public static class Przyklad014
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
