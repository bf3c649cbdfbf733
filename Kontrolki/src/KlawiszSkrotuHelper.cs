using System.Windows.Forms;
using Kontrolki.Interfejsy;

namespace Kontrolki
{
    /// <summary>
    /// Rozpoznaje klawisze skrótów formatek i zakładek oraz przekazuje pozostałe klawisze
    /// kontrolkom, które je obsługują (IWspieraKlawiszeSkrotu).
    /// </summary>
    public static class KlawiszSkrotuHelper
    {
        /// <summary>
        /// Ctrl+S zapis, Insert dodanie, F2 zmiana, Ctrl+Delete usunięcie, Ctrl+P wydruk,
        /// Ctrl+F4 zamknięcie, Escape anulowanie, Ctrl+Backspace zerowanie filtra,
        /// Ctrl+PageDown / Ctrl+PageUp następny / poprzedni. Inne klawisze dają Brak.
        /// </summary>
        public static EnumKlawiszSkrotuFormularz SprawdzKlawiszSkrotuFormularz(KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Control | Keys.S:
                    return EnumKlawiszSkrotuFormularz.Zapisz;
                case Keys.Insert:
                    return EnumKlawiszSkrotuFormularz.Dodaj;
                case Keys.F2:
                    return EnumKlawiszSkrotuFormularz.Modyfikuj;
                case Keys.Control | Keys.Delete:
                    return EnumKlawiszSkrotuFormularz.Usun;
                case Keys.Control | Keys.P:
                    return EnumKlawiszSkrotuFormularz.Drukuj;
                case Keys.Control | Keys.F4:
                    return EnumKlawiszSkrotuFormularz.Zamknij;
                case Keys.Escape:
                    return EnumKlawiszSkrotuFormularz.Anuluj;
                case Keys.Control | Keys.Back:
                    return EnumKlawiszSkrotuFormularz.ZerowanieFiltra;
                case Keys.Control | Keys.PageDown:
                    return EnumKlawiszSkrotuFormularz.Nastepny;
                case Keys.Control | Keys.PageUp:
                    return EnumKlawiszSkrotuFormularz.Poprzedni;
                default:
                    return EnumKlawiszSkrotuFormularz.Brak;
            }
        }

        /// <summary>
        /// Ctrl+1 .. Ctrl+9 (także z klawiatury numerycznej) wybiera zakładkę o indeksie 0 .. 8.
        /// </summary>
        public static EnumKlawiszSkrotuTabControl SprawdzKlawiszSkrotuTabControl(KeyEventArgs e)
        {
            if (e.Modifiers != Keys.Control)
            {
                return EnumKlawiszSkrotuTabControl.Brak;
            }
            if (e.KeyCode >= Keys.D1 && e.KeyCode <= Keys.D9)
            {
                return (EnumKlawiszSkrotuTabControl)(e.KeyCode - Keys.D1);
            }
            if (e.KeyCode >= Keys.NumPad1 && e.KeyCode <= Keys.NumPad9)
            {
                return (EnumKlawiszSkrotuTabControl)(e.KeyCode - Keys.NumPad1);
            }
            return EnumKlawiszSkrotuTabControl.Brak;
        }

        /// <summary>
        /// Klawisz, który nie jest skrótem formatki, trafia do kontrolek od aktywnej w górę aż do
        /// formatki; pierwsza, która go obsłuży, kończy przekazywanie.
        /// </summary>
        public static void PrzetwarzajKlawisz(KeyEventArgs e, Form p_frmFormatka)
        {
            Control ctrl = p_frmFormatka.ActiveControl;
            while (ctrl != null && !e.Handled)
            {
                IWspieraKlawiszeSkrotu obslugujaca = ctrl as IWspieraKlawiszeSkrotu;
                if (obslugujaca != null && obslugujaca.ObslugaKlawiszySkrotuWlaczona())
                {
                    obslugujaca.ObsluzKlawiszSkrotu(e);
                }
                ctrl = ctrl.Parent;
            }
        }
    }
}
