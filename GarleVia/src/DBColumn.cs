/*
 * Describes one table column with two groups of fields: the structural definition (position, name,
 * type, sizes, nullability, identity, default text) and display metadata (prefix, width, friendly
 * name, description). IsEqual compares only the first group and IsCommentEqual only the second.
 * IsComputedEqual requires both, so a caller can tell a changed definition from changed metadata.
 * Unset fields keep their C# defaults: false, zero, the enum's zero value or an empty string.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class DBColumn
    {
        public int _order_number_rel;
        public string _name = string.Empty;
        public DBTypes _type;
        public int _length;
        public byte _precision;
        public byte _scale;
        public bool _is_nullable;
        public bool _is_identity;
        public int _identity_seed;
        public int _identity_increment;
        public string _default_value = string.Empty;
        public DBColumnPrefixes _column_prefix;
        public int _column_width;
        public string _friendly_name = string.Empty;
        public string _description = string.Empty;

        internal bool IsEqual(DBColumn p_dbcColB)
        {
            // Position is part of equality, so the same column at another position counts as
            // different.
            if (_order_number_rel != p_dbcColB._order_number_rel) return false;
            if (_name != p_dbcColB._name) return false;
            if (_type != p_dbcColB._type) return false;
            if (_length != p_dbcColB._length) return false;
            if (_precision != p_dbcColB._precision) return false;
            if (_scale != p_dbcColB._scale) return false;
            if (_is_nullable != p_dbcColB._is_nullable) return false;
            if (_is_identity != p_dbcColB._is_identity) return false;
            if (_identity_seed != p_dbcColB._identity_seed) return false;
            if (_identity_increment != p_dbcColB._identity_increment) return false;
            // The default is compared as raw text, so '1' and '((1))' differ.
            if (_default_value != p_dbcColB._default_value) return false;

            return true;
        }

        internal bool IsComputedEqual(DBColumn p_dbcColB)
        {
            return IsEqual(p_dbcColB) && IsCommentEqual(p_dbcColB);
        }

        internal bool IsCommentEqual(DBColumn p_dbcColB)
        {
            if (_column_prefix != p_dbcColB._column_prefix) return false;
            if (_column_width != p_dbcColB._column_width) return false;
            if (_friendly_name != p_dbcColB._friendly_name) return false;
            if (_description != p_dbcColB._description) return false;

            return true;
        }
    }
}
