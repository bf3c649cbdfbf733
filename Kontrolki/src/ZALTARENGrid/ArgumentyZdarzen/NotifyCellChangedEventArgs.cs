/*
 * Row-change event data extended with the name of the column that changed. A shared Empty
 * instance, built with the private constructor, has a null column name.
 */
namespace Kontrolki.ZALTARENGrid.ArgumentyZdarzen
{
    public class NotifyCellChangedEventArgs : NotifyRowChangedEventArgs
    {
        private static NotifyCellChangedEventArgs _empty = new NotifyCellChangedEventArgs();

        #region Constructors

        private NotifyCellChangedEventArgs()
        {

        }

        public NotifyCellChangedEventArgs(string sourceColumnName, int rowHandle, object currentRow) : base(rowHandle, currentRow)
        {
            _sourceColumnName = sourceColumnName;
        }

        #endregion

        private string _sourceColumnName;
        public string SourceColumnName
        {
            get { return _sourceColumnName; }
        }

        /// <summary>
        /// The new modifier hides the base class Empty, so this type's own instance is returned.
        /// </summary>
        public static new NotifyCellChangedEventArgs Empty
        {
            get { return _empty; }
        }
    }
}
