/*
 * Carries the resource id, resource name, field name and mouse button of a click. All four are set
 * once in the constructor and are read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace Kontrolki.ChartGrid.EventArguments
{
    /// <summary>
    /// Kliknięcie w nagłówek wiersza zasobu (obszar statusów pokoi).
    /// </summary>
    public class DataRowAreaClickedEventArgs : EventArgs
    {
        public DataRowAreaClickedEventArgs(int zasid, string nazwaZasobu, string fieldName, MouseButtons button)
        {
            ZASID = zasid;
            NazwaZasobu = nazwaZasobu;
            FieldName = fieldName;
            Button = button;
        }

        /// <summary>
        /// Kept exactly as passed in; the constructor checks none of its arguments.
        /// </summary>
        public int ZASID { get; private set; }

        public string NazwaZasobu { get; private set; }

        public string FieldName { get; private set; }

        public MouseButtons Button { get; private set; }
    }
}
