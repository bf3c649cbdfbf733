/*
 * Holds a check constraint's name and condition text; IsEqual treats two constraints as equal only
 * when both strings match exactly, with case and spacing included.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class DBCheckConstraint
    {
        #region public properties
        public string _name = string.Empty;
        public string _text = string.Empty;
        #endregion public properties

        #region Public methods
        public bool IsEqual(DBCheckConstraint p_dbB)
        {
            return (
                this._name == p_dbB._name &&
                this._text == p_dbB._text
                );
        }

        #endregion Public methods
    }
}
