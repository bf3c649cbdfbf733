namespace Przyklady
{
    public static class Przyklad020
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
