/*
 * Internal shortcut-key contract: a query whether handling is on, and a handler for KeyEventArgs.
 */
using System.Windows.Forms;

namespace Kontrolki.Interfejsy
{
    interface IWspieraKlawiszeSkrotu
    {
        bool ObslugaKlawiszySkrotuWlaczona();

        void ObsluzKlawiszSkrotu(KeyEventArgs e);
    }
}
