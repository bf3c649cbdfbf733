/*
 * Exception for a file that could not be fetched; it keeps the file name and the exception that
 * caused the failure.
 */
using System;

namespace InstallHelper
{
    public class BladPobieraniaPlikuException : Exception
    {
        private Exception _wyjatek;
        private string _plik = string.Empty;

        public BladPobieraniaPlikuException(string plik, Exception exc)
        {
            _plik = plik;
            _wyjatek = exc;
        }

        public override string Message
        {
            get
            {
                // The message is the translated prefix, the file name, a blank line and the inner
                // message; with no inner exception it ends at the blank line.
                return string.Format("{0} {1}{2}{3}", 
                    Wspolne.Napis("Wystąpił błąd pobierania pliku"), _plik, Environment.NewLine + Environment.NewLine, _wyjatek != null ? _wyjatek.Message : string.Empty);
            }
        }

        public Exception Wyjatek
        {
            get
            {
                return _wyjatek;
            }
        }

        public string Plik
        {
            get
            {
                return _plik;
            }
        }
    }
}
