namespace Aplikacja.Properties
{
    /// <summary>
    /// Ustawienia aplikacji (bez własnych pozycji: parametry KDS są w KDSConf.xml).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
