namespace Przyklady
{
    public static class Przyklad023
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
