/*
 * Filters the rows of a GridLookUpEdit's dropdown grid on several columns, using the text the user
 * has typed. A constructor hooks the handlers onto either a grid column's
 * RepositoryItemGridLookUpEdit or a single popup editor. On popup, and again after each non-null
 * value change, SetCustomFilter builds an OR expression over the configured columns, writes it
 * into the view's non-public extraFilter field by reflection, and then reapplies the column
 * filters. The editor variant also trims surrounding spaces from typed text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;

namespace Kontrolki.ZALTARENGrid
{
    public class CustomRepositoryFilter
    {
        /// <summary>
        /// Null when the constructor received no names or an empty list, in which case
        /// SetCustomFilter does nothing. The field holds the caller's list itself, so later changes
        /// to that list are seen.
        /// </summary>
        private readonly IList<string> _productFilterColumnNames;

        /// <param name="column">GridColumn z resipotiry lookup</param>
        /// <param name="productColumnFilterNames">Nazwy kolumn w widoku złaczenia</param>
        public CustomRepositoryFilter(GridColumn column, IList<string> productColumnFilterNames)
            : this(productColumnFilterNames)
        {
            // A column whose editor is not a RepositoryItemGridLookUpEdit gets no handlers and
            // raises no error.
            var repository = column.ColumnEdit as RepositoryItemGridLookUpEdit;
            if (repository == null)
                return;
            repository.QueryPopUp += HandlerRepositoryQueryPopUp;
            repository.EditValueChanging += HandlerRepozytoriumEditValueChanging;
        }

        public CustomRepositoryFilter(PopupBaseEdit kontrolka, IList<string> productColumnFilterNames)
            : this(productColumnFilterNames)
        {
            // Null is refused here, unlike a non-matching column above; the message passes through
            // NapisyKontrolek.Napis.
            if (kontrolka == null)
                throw new ArgumentException(Kontrolki.NapisyKontrolek.Napis("Przekazana kontrolka nie może być null"));
            kontrolka.QueryPopUp += HandlerRepositoryQueryPopUp;
            kontrolka.EditValueChanging += HandlerRepozytoriumEditValueChanging;
            kontrolka.TextChanged += HandlerCustomRepositoryTextChanged;
        }

        private CustomRepositoryFilter(IList<string> productColumnFilterNames)
        {
            if (productColumnFilterNames != null && productColumnFilterNames.Count != 0)
                _productFilterColumnNames = productColumnFilterNames;
        }

        private static void HandlerCustomRepositoryTextChanged(object sender, EventArgs e)
        {
            var kontrolka = sender as PopupBaseEdit;
            // Acts only for a GridLookUpEdit whose EditValue is a string, and only if that editor
            // is also a GridLookUpEditLista.
            if (kontrolka == null || !(kontrolka is GridLookUpEdit) || !(kontrolka.EditValue is string))
                return;
            var po = kontrolka as GridLookUpEditLista;
            if (po == null)
                return;
            po.MaskBox.EditText = po.MaskBox.MaskBoxText.Trim();
            po.AutoSearchText = po.AutoSearchText.Trim();
            // The handler is detached while EditValue is set, because that assignment changes Text
            // and would re-enter this handler; typed " abc " becomes "abc" in one pass.
            kontrolka.TextChanged -= HandlerCustomRepositoryTextChanged;
            kontrolka.EditValue = kontrolka.Text.Trim();
            kontrolka.TextChanged += HandlerCustomRepositoryTextChanged;
        }

        private void HandlerRepositoryQueryPopUp(object sender, CancelEventArgs e)
        {
            var lookUpEdit = sender as GridLookUpEdit;
            SetCustomFilter(lookUpEdit);
        }

        private void HandlerRepozytoriumEditValueChanging(object sender, ChangingEventArgs e)
        {
            var lookUpEdit = sender as GridLookUpEdit;
            if (e.NewValue == null || e.NewValue == DBNull.Value) return;
            try
            {
                // BeginInvoke queues the filter to run later on the control's thread, after this
                // event has returned; any exception from the call is swallowed.
                if (lookUpEdit != null)
                    lookUpEdit.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => SetCustomFilter(lookUpEdit)));
            }
            catch (Exception)
            {
            }
        }


        private void SetCustomFilter(GridLookUpEdit lookUpEdit)
        {
            if (lookUpEdit == null)
                return;
            if (_productFilterColumnNames == null || _productFilterColumnNames.Count == 0)
                return;
            GridView grdLookup = lookUpEdit.Properties.View;
            if (grdLookup == null)
                return;
            string filter = "";
            var builder = new StringBuilder(25 * _productFilterColumnNames.Count);
            for (var i = 0; i < _productFilterColumnNames.Count; i++)
            {
                // Columns whose name contains _Nr get an exact match and the others a substring
                // like; quotes are doubled before trimming. With columns Kod_Nr and Nazwa and
                // typed O'Neil, the result is [Kod_Nr] = 'O''Neil' Or [Nazwa] like '%O''Neil%'.
                if (_productFilterColumnNames[i].Contains("_Nr"))
                    builder.AppendFormat("[{0}] = '{1}'", _productFilterColumnNames[i],
                                         lookUpEdit.AutoSearchText.Replace("'", "''").Trim());
                else
                    builder.AppendFormat("[{0}] like '%{1}%'", _productFilterColumnNames[i],
                                         lookUpEdit.AutoSearchText.Replace("'", "''").Trim());
                if (i < _productFilterColumnNames.Count - 1) builder.Append(" Or ");
            }

            filter = builder.ToString();

            FieldInfo fieldInfo;
            // The field is looked up on the base type first, then on the view's own type; if
            // neither has it, the filter is not stored, but the column filters are still reapplied
            // below.
            fieldInfo = grdLookup.GetType().BaseType.GetField("extraFilter",
                                                              BindingFlags.Instance | BindingFlags.NonPublic);
            if (fieldInfo != null)
                fieldInfo.SetValue(grdLookup, filter);
            else
            {
                fieldInfo = grdLookup.GetType().GetField("extraFilter", BindingFlags.Instance | BindingFlags.NonPublic);
                if (fieldInfo != null)
                    fieldInfo.SetValue(grdLookup, filter);
            }

            // The base type's non-public ApplyColumnsFilterEx runs first, followed by the public
            // ApplyColumnsFilter, both after extraFilter has been written.
            var method = grdLookup.GetType().BaseType.GetMethod("ApplyColumnsFilterEx",
                                                                BindingFlags.NonPublic | BindingFlags.Instance);
            method.Invoke(grdLookup, null);
            grdLookup.ApplyColumnsFilter();
        }
    }
}
