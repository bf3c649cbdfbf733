namespace Przyklady
{
    public static class Przyklad035
    {
        public static int Uruchom(string[] args)
        {
            return 1;
        }
    }
}
