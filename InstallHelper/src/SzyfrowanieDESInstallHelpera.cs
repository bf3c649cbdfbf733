namespace InstallHelper
{
    /// <summary>
    /// Szyfrowanie hasła przekazywanego do S4HdbStart.exe (-p): ten sam szyfr i klucz co
    /// Narzedzia.SzyfrowanieDES, którym S4HdbStart je odszyfrowuje.
    /// </summary>
    public class SzyfrowanieDESInstallHelpera : Narzedzia.SzyfrowanieDES
    {
        /// <summary>
        /// Gdy szyfr nie ruszy (brak klucza, opis w OpisBledu), hasło idzie tak jak jest: S4HdbStart
        /// bierze wartość, której nie odszyfruje, za samo hasło.
        /// </summary>
        public new string SzyfrujString(string Input)
        {
            byte[] wynik = SzyfrujBajt(Input);
            if (wynik == null)
            {
                return Input;
            }
            return Narzedzia.ZamianaStringiBajty.BajtyNaString(wynik);
        }
    }
}
