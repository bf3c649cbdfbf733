namespace Narzedzia {
    /// <summary>
    /// Poziom korekcji
    /// </summary>
    public enum EnumPoziomKorekcji : byte {
        /// <summary>
        /// Niski
        /// </summary>
        L = 0,
        /// <summary>
        /// Średni
        /// </summary>
        M = 1,
        /// <summary>
        /// Wysoki
        /// </summary>
        Q = 2,
        /// <summary>
        /// Maksymalny
        /// </summary>
        H = 3
    }
}
