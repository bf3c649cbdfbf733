/*
 * Runs base validation, then resets Cancel, so failed validation never blocks focus from leaving
 * the control.
 */
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki
{
    public class ValValidationProvider : DXValidationProvider
    {
        protected override void Validating(object sender, CancelEventArgs e)
        {
            base.Validating(sender, e);
            e.Cancel = false;
        }
    }
}
