/*
 * Extends the cancellable row event with the row's data object; both the object and the row handle
 * are set once in the constructor, and handlers may set Cancel.
 */
namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyRowChangedEventArgs : NotifyCancelEventArgs
    {
        private object _currentRow;

        public object CurrentRow
        {
            get { return this._currentRow; }
        }

        public NotifyRowChangedEventArgs(int rowHandle, object currentRow)
            : base(rowHandle)
        {
            this._currentRow = currentRow;
        }

        protected NotifyRowChangedEventArgs()
        {
        }
    }
}
