using System;

namespace Kontrolki
{
    /// <summary>
    /// Udostępnia tłumaczenie napisów kontrolek przez ustawionego tłumacza
    /// </summary>
    public static class NapisyKontrolek
    {
        /// <summary>
        /// Tłumacz ustawiany z zewnątrz
        /// </summary>
        private static INapisyKontrolek _tlumacz;

        /// <summary>
        /// Zwraca napis przetłumaczony
        /// </summary>
        /// <param name="napis"></param>
        /// <returns></returns>
        public static String Napis(String napis)
        {
            // Without a translator set, the text is returned unchanged.
            if (_tlumacz == null)
                return napis;
            else
                return _tlumacz.Napis(napis);
        }

        /// <summary>
        /// Ustawia translatora
        /// </summary>
        /// <param name="tlumacz"></param>
        public static void Ustaw(INapisyKontrolek tlumacz)
        {
            // A static translator shared by all controls; passing null turns translation back off.
            _tlumacz = tlumacz;
        }

    }
}
