namespace DanePobrane
{
    /// <summary>
    /// Opis wpisu do logu (spLOG_Zapisz): moduł programu i rodzaj operacji.
    /// </summary>
    public static class LogowaneInformacje
    {
        public enum TypModulu : byte
        {
            Serwis = 4
        }

        public enum KodOperacji : byte
        {
            Edycja = 1,
            BladDodania = 3
        }
    }
}
