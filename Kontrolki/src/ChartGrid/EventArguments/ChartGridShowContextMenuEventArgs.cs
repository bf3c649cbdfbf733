/*
 * Carries the row and column index of a grid cell to a context-menu event, plus a Cancel flag that
 * a handler can set; the two indices are fixed at construction.
 */
namespace Kontrolki.ChartGrid.EventArguments {
    using System;

    public class ChartGridShowContextMenuEventArgs : EventArgs {
        // Fields
        private bool _cancel;
        private readonly int _rowIndex;
        private readonly int _columnIndex;

        public ChartGridShowContextMenuEventArgs(int rowIndex, int columnIndex) {
            this._rowIndex = rowIndex;
            this._columnIndex = columnIndex;
        }

        // Properties
        public bool Cancel {
            get { return this._cancel; }
            set { this._cancel = value; }
        }

        public int RowIndex {
            get { return this._rowIndex; }
        }

        public int ColumnIndex {
            get { return this._columnIndex; }
        }
    }
}
