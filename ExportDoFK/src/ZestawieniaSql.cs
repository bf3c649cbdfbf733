namespace LorviZa.Zestawienia
{
    /// <summary>Kinds of transaction of the reports module that ExportFKEnovaTXT compares document kinds with.</summary>
    public static class ZestawieniaSql
    {
        public enum RodzajeTransakcji
        {
            PaliwoHurt = 6,
            PaliwoHurtKor = 7
        }
    }
}
