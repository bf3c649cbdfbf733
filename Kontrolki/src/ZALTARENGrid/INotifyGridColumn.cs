/*
 * Two column contracts. One covers row validation, opening the editor and reading a value. The
 * other receives popup notices: opening gets CancelEventArgs, and closing gets the field name with
 * the new and old values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Kontrolki.ZALTARENGrid
{
    public interface INotifyGridColumn
    {
        bool IsValid(Int32 rowHandle);
        bool EnforceValidation  { get; set; }
        void OpenEditor();
        object GetValue();
    }

    public interface INotifyPopupGridColumn
    {
        void NotifyPopUpOpen(CancelEventArgs arg);
        void NotifyPopUpClosed(String fieldName, Object newValue, Object oldValue);
    }

}
