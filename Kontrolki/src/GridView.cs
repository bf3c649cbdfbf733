/*
 * Grid view that stores a leading '%' on auto-filter values of columns not filtered by Contains,
 * and removes it again when the value is read back for display, raising events around each store.
 * Column headers are centered as columns are added. A separate view info lowers the minimum row
 * height to 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Kontrolki
{
	[ToolboxBitmap(typeof(DataGridView))]
	public class GvGridView : DevExpress.XtraGrid.Views.Grid.GridView
	{
		public event EventHandler BeforeSetFilterRowValue;
		public event EventHandler AfterSetFilterRowValue;

		protected override void SetFilterRowValue( GridColumn column, object _value )
		{
			try
			{
				if( BeforeSetFilterRowValue != null )
				{
					BeforeSetFilterRowValue( this, EventArgs.Empty );
				}

				// Only non-null, non-empty values of non-Boolean, non-Contains columns that lack a
				// leading '%' are prefixed; e.g. "abc" becomes "%abc", while "%abc" is left as is.
				if( _value != DBNull.Value && _value != null
					&& column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Contains
					&& column.ColumnType.ToString() != "System.Boolean" // jak ktoś chce takie samo zachowanie dla other columns, to dopisuje dalej && column.ColumnType.ToString() != and !=
					&& _value.ToString().Length > 0
					&& _value.ToString()[ 0 ] != '%' )
				{
					_value = "%" + _value;
				}
				base.SetFilterRowValue( column, _value );
			}
			finally
			{
				// Raised in finally, so AfterSetFilterRowValue follows even when the base call or
				// a BeforeSetFilterRowValue handler throws.
				if( AfterSetFilterRowValue != null )
				{
					AfterSetFilterRowValue( this, EventArgs.Empty );
				}
			}
		}

		protected override object GetFilterRowValue( GridColumn column )
		{
			object retval = base.GetFilterRowValue( column );
			if( column.OptionsFilter.AutoFilterCondition != AutoFilterCondition.Contains && retval is string )
			{
				// Removes every '%', not only the leading one, so "%a%b" reads back as "ab".
				retval = retval.ToString().Replace( "%", "" );
			}
			return retval;
		}

		protected override void OnColumnAdded(GridColumn column)
		{
			base.OnColumnAdded(column);
			column.AppearanceHeader.Options.UseTextOptions = true;
			column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
		}
	}

	public class GridZMalymiWierszamiViewInfo : GridViewInfo
	{
		public GridZMalymiWierszamiViewInfo( GridView gridView )
			: base( gridView )
		{
		}

		public override int CalcRowHeight( System.Drawing.Graphics graphics, int rowHandle, int min, int level, bool useCache, GridColumnsInfo columns )
		{
			// The caller's min is ignored and MinRowHeight, 2, is passed instead.
			return base.CalcRowHeight( graphics, rowHandle, MinRowHeight, level, useCache, columns );
		}

		public override int MinRowHeight
		{
			get
			{
				return 2;
			}

		}
	}

}
