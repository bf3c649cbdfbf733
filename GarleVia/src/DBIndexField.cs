/*
 * Describes one column entry of an index: its key number, column name, sort direction, and whether
 * it is only an included column.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class DBIndexField
    {
        #region public properties
        public int _keyno = -1;
        public string _column = string.Empty;
        public bool _is_descending = false;
        public bool _is_included_column = false;
        #endregion public properties

        #region Public methods
        public bool IsEqual(DBIndexField p_dbB)
        {
            // All four values must match, so an included column never equals a key column with the
            // same name.
            return (
                this._keyno == p_dbB._keyno &&
                this._column == p_dbB._column &&
                this._is_descending == p_dbB._is_descending &&
                this._is_included_column == p_dbB._is_included_column
                );
        }

        #endregion Public methods
    }
}
