/*
 * Event data carrying a grid row handle, fixed at construction, and a writable Cancel flag that
 * handlers can set for the code raising the event to read.
 */
using System;

namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyCancelEventArgs : EventArgs
    {
        private int _rowHandle;
        private bool _cancel;

        public bool Cancel
        {
            get { return this._cancel; }
            set { this._cancel = value; }
        }

        public int RowHandle
        {
            get { return this._rowHandle; }
        }

        public NotifyCancelEventArgs(int rowHandle)
        {
            this._rowHandle = rowHandle;
        }

        /// <summary>
        /// Leaves RowHandle at 0 and Cancel false.
        /// </summary>
        protected NotifyCancelEventArgs()
        {
        }
    }
}
