/*
 * Picks the file-placement strategy for a mode: a new UmieszczaniePlikuBazaDanych for the database
 * mode, a new UmieszczaniePlikuKatalog for the folder mode, and null for any other value, which
 * callers must check.
 */
namespace InstallHelper
{
    public static class MaperUmieszczaniaPliku
    {
        public static IUmieszczaniePliku MapujUmieszczaniePliku(EnumSposobUmieszczaniaPlikow umieszczaniePliku)
        {
            switch (umieszczaniePliku)
            {
                case (EnumSposobUmieszczaniaPlikow.BazaDanych):
                    {
                        return new UmieszczaniePlikuBazaDanych();
                    }
                case (EnumSposobUmieszczaniaPlikow.Katalog):
                    {
                        return new UmieszczaniePlikuKatalog();
                    }
            }
            return null;
        }
    }
}
