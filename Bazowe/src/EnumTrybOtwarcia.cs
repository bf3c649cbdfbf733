using System;

namespace Bazowe
{
    /// <summary>
    /// Określa tryb otwarcia określonego kontekstu
    /// </summary>
    [FlagsAttribute()]
    public enum EnumTrybOtwarcia
    {
        /// <summary>
        /// Ustawia tryb otwarcia jako nie zmieniony
        /// </summary>
        Default = 0x00,
        /// <summary>
        /// Ustawia tryb otwarcia jako nie zmieniony
        /// </summary>
        Przegladanie = 0x00,
        /// <summary>
        /// Ustawia tryb otwarcia jako dodawanie
        /// </summary>
        Dodawanie = 0x01,
        /// <summary>
        /// Ustawia tryb otwarcia jako edycja
        /// </summary>
        Edycja = 0x02,
        /// <summary>
        /// Ustawia tryb otwarcia jako wybieranie
        /// </summary>
        Wybieranie = 0x04,
        /// <summary>
        /// Ustawia tryb otwarcia jako wyświetlanie
        /// </summary>
        Wyswietl = 0x08,
        /// <summary>
        /// Ustawia tryb otwarcia jako bez usuwania
        /// </summary>
        BezUsuwania = 0x10,
        /// <summary>
        /// Ustawia tryb otwarcia jako bez dodawania
        /// </summary>
        BezDodawania = 0x20,
        /// <summary>
        /// Ustawia tryb otwarcia jako bez zmiany
        /// </summary>
        BezZmiany = 0x40,
        /// <summary>
        /// Ustawia tryb otwarcia jako nieustawiony
        /// </summary>
        Nieustawiony = 0x80,
    }
}
