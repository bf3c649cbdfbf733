/*
 * Describes one index or index-backed constraint by its name, its uniqueness, primary-key,
 * clustered and constraint flags, and its fill factor. IsEqual compares those properties first,
 * then walks the two field lists and compares them entry by entry through each field's own
 * IsEqual.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace GarleVia
{
    public partial class DBIndex
    {
        #region Public members

        public string _name = string.Empty;
        public bool _is_unique = false;
        public bool _is_primary_key = false;
        public bool _is_clustered = false;
        public bool _is_constraint = false;
        public int _index_fill_factor = 0;

        #endregion Public members

        #region Public methods
        public bool IsEqual(DBIndex p_dbB)
        {
            // na początek sprawdzamy cechy samego indeksu
            if (
                this._name != p_dbB._name ||
                this._is_unique != p_dbB._is_unique ||
                this._is_primary_key != p_dbB._is_primary_key ||
                this._is_clustered != p_dbB._is_clustered ||
                this._is_constraint != p_dbB._is_constraint ||
                this._index_fill_factor != p_dbB._index_fill_factor
                )
            {
                return false;
            }

            // teraz pola indeksu
            if (this._listIndexFields.Count == p_dbB._listIndexFields.Count)
            {
                for (int i = 0; i < this._listIndexFields.Count; i++)
                {
                    if (!this._listIndexFields[i].IsEqual(p_dbB._listIndexFields[i]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        #endregion Public methods
    }
}
