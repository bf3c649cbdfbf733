/*
 * Event data for one grid row, identified by its handle. A handler sets Change to true and
 * supplies two back colors. Change starts false, so an untouched instance signals no change, and
 * both colors start as Color.Empty.
 */
using System;
using System.Drawing;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyChangeConditionalAppereanceEventArgs : EventArgs
    {
        bool _changeAppeareance = false;
        Color _backColor;
        Color _backColor2;
        int _rowHandle;

        public int RowHandle
        {
            get { return _rowHandle; }
            set { _rowHandle = value; }
        }

        public bool Change
        {
            get { return _changeAppeareance; }
            set { _changeAppeareance = value; }
        }
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; }
        }
        public NotifyChangeConditionalAppereanceEventArgs(int rowHandle)
        {
            _rowHandle = rowHandle;
        }
    }
}
