/*
 * Describes one foreign key: its name, the column in the owning table, the referenced table and
 * column, and the delete and update actions, which start as NO_ACTION.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class DBForeignKey
    {
        #region public properties
        public string _name = string.Empty;
        public string _parent_column = string.Empty;
        public string _referenced_object = string.Empty;
        public string _referenced_column = string.Empty;
        public DBFKActions _delete_referential_action = DBFKActions.NO_ACTION;
        public DBFKActions _update_referential_action = DBFKActions.NO_ACTION;
        #endregion public properties

        #region Public methods
        /// <summary>
        /// Two keys are equal only when all six fields match; strings compare exactly, so a
        /// difference in case alone counts as a change.
        /// </summary>
        public bool IsEqual(DBForeignKey p_dbB)
        {
            return (
                this._name == p_dbB._name &&
                this._parent_column == p_dbB._parent_column &&
                this._referenced_object == p_dbB._referenced_object &&
                this._referenced_column == p_dbB._referenced_column &&
                this._delete_referential_action == p_dbB._delete_referential_action &&
                this._update_referential_action == p_dbB._update_referential_action
                );
        }

        #endregion Public methods
    }
}
