namespace Narzedzia
{
    public static partial class Napisy
    {
        private static string m_strJezyk = "PL";

        /// <summary>
        /// Język tłumaczeń (dwie litery, jak w nazwie pliku "PLtxt.xml"); zmiana powoduje odczyt pliku nowego języka.
        /// </summary>
        public static string _Jezyk
        {
            get { return m_strJezyk; }
            set { m_strJezyk = string.IsNullOrEmpty(value) ? "PL" : value.Trim().ToUpper(); }
        }

        /// <summary>
        /// Tłumaczenia idą przez bazę danych, gdy program je czyta lub zapisuje.
        /// </summary>
        public static bool _CzyCentralneNapisy
        {
            get { return _CzyCzytacNapisy || _CzyZapisujNapisy; }
        }

        /// <summary>
        /// Wstrzymuje tłumaczenie na czas zapisu pliku napisów bieżącego języka.
        /// </summary>
        public static void WstrzymujNapisy()
        {
            semafor.WaitOne();
        }

        /// <summary>
        /// Wznawia tłumaczenie po WstrzymujNapisy; plik zostanie odczytany na nowo.
        /// </summary>
        public static void UwolnijNapisy()
        {
            strJezykOdczytany = string.Empty;
            semafor.Release();
        }
    }
}
