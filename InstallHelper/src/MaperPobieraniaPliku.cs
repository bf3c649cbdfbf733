namespace InstallHelper
{
    /// <summary>
    /// Mapuje sposob pobrania pliku
    /// </summary>
    public static class MaperPobieraniaPliku
    {
        /// <summary>
        /// Mapuje pobranie pliku
        /// </summary>
        /// <param name="pobieraniePlikow">Enumerator pobrania plików</param>
        public static IPobieraniePliku MapujPobieraniePliku(EnumSposobPobieraniaPlikow pobieraniePlikow)
        {
            // Brak and any value not listed below both give null, so callers must check the result
            // before using it.
            if (pobieraniePlikow == EnumSposobPobieraniaPlikow.Brak)
                return null;
            if (pobieraniePlikow == EnumSposobPobieraniaPlikow.BazaDanych)
                return new PobieraniePlikuBazaDanych();

            if (pobieraniePlikow == EnumSposobPobieraniaPlikow.Katalog)
                return new PobieraniePlikuKatalog();

            if (pobieraniePlikow == EnumSposobPobieraniaPlikow.SerwerFTP)
                return new PobieraniePlikuFtp();

            return null;
        }
    }
}
