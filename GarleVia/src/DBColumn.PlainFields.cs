/*
 * Describes one table column: its type, nullability, identity seed and increment, default value,
 * computed expression and descriptive extras, plus a column id that fixes its place in a table.
 * IsStructEqual compares two such descriptions field by field.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GarleVia
{
    public class DBColumn
    {
        #region Public members

        public string _name = string.Empty;
        public DBTypes _type = DBTypes.INT;
        public bool _is_nullable = true;
        public bool _is_identity = false;
        public int _ident_seed = 0;
        public int _ident_incr = 0;
        public string _default_value = string.Empty;
        public bool _is_computed = false;
        public string _expression = string.Empty;
        public DBColumnPrefixes _column_prefix = DBColumnPrefixes.NONE;
        public string _friendly_name = string.Empty;
        public string _description = string.Empty;
        public int _column_id = 0;

        #endregion Public members

        #region Public methods
        public bool IsStructEqual(DBColumn p_dbB, bool p_bIgnoreDefaults)
        {
            // Default values are compared after removing spaces and lowercasing, so "( GETDATE()
            // )" equals "(getdate())". With p_bIgnoreDefaults true, the computed flag, expression,
            // prefix, friendly name and description are skipped, but the default value and column
            // id are still compared. Because the id must match, the same column at another
            // position is unequal.
            return (
                this._name == p_dbB._name &&
                this._type == p_dbB._type &&
                this._is_nullable == p_dbB._is_nullable &&
                this._is_identity == p_dbB._is_identity &&
                this._ident_seed == p_dbB._ident_seed &&
                this._ident_incr == p_dbB._ident_incr &&
                this._default_value.Replace(" ", "").ToLower() == p_dbB._default_value.Replace(" ", "").ToLower() &&
                (p_bIgnoreDefaults || (!p_bIgnoreDefaults &&
                (this._is_computed == p_dbB._is_computed &&
                this._expression == p_dbB._expression &&
                this._column_prefix == p_dbB._column_prefix &&
                this._friendly_name == p_dbB._friendly_name &&
                this._description == p_dbB._description))) &&
                this._column_id == p_dbB._column_id
                );
        }

        #endregion Public methods 
    }
}
