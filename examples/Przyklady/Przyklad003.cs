namespace Przyklady
{
    public static class Przyklad003
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
