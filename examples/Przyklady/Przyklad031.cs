namespace Przyklady
{
    public static class Przyklad031
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
