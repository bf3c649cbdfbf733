/*
 * Two-field struct with the layout of the Win32 LASTINPUTINFO structure.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using Kontrolki;

namespace Narzedzia
{
    internal struct LASTINPUTINFO
    {
        /// <summary>
        /// Win32 expects this to hold the struct's byte size before the call.
        /// </summary>
        public uint cbSize;
        public uint dwTime;
    }
}
