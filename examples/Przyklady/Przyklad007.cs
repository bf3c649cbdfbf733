namespace Przyklady
{
    public static class Przyklad007
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
