/*
 * Static front for user messages: Info only writes the text to its own logger instance, while
 * Error first logs the whole exception chain, when one is given, and then shows a modal error box.
 */
using System;
using System.Windows.Forms;

namespace InstallHelper
{
    public static class Komunikaty
    {
        private static LogowanieInstallHelpera _log = null;

        static Komunikaty()
        {
            _log = new LogowanieInstallHelpera();
        }

        public static void Info(string komunikat)
        {
            _log.Zapisz(komunikat);
        }

        public static void Error(string komunikat, Exception exc)
        {
            if (exc != null)
            {
                _log.ZapiszZWewnetrznymi(exc);
            }

            System.Windows.Forms.MessageBox.Show(komunikat, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
