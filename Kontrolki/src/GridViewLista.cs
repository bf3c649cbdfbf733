/*
 * Makes filter-row text match anywhere in a column by putting a '%' wildcard before the stored
 * value and stripping '%' when it is read back, for columns whose auto-filter condition is not
 * Equals.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Kontrolki
{
    public class GridViewLista : GridView
    {
        protected override object GetFilterRowValue(GridColumn column)
        {
            object obj = base.GetFilterRowValue(column);
            if (column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals && obj is string)
            {
                // Every '%' is removed, not only the leading one, so "%50%" reads back as "50".
                obj = System.Convert.ToString(obj).Replace("%", "");
            }
            return obj;
        }

        protected override void SetFilterRowValue(GridColumn column, object _value)
        {
            // Typing "abc" stores "%abc", and "%abc" is stored unchanged; null, DBNull, bool and
            // empty values pass through, while a non-string such as 5 becomes the string "%5".
            if (_value != System.DBNull.Value && _value != null && _value.GetType() != typeof(bool) && column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Equals && _value.ToString().Length > 0 && _value.ToString()[0] != '%')
            {
                _value = "%" + _value;
            }
            base.SetFilterRowValue(column, _value);
        }
    }
}
