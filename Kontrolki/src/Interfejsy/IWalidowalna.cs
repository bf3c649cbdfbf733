/*
 * Contract for a validatable control: a flag for whether null is accepted, and a method that takes
 * a DXValidationProvider and a rule.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace Kontrolki.Interfejsy
{
    public interface IWalidowalna
    { 
        bool CzyAkceptujeWartoscNull {get; set;}
        void UstawWalidator(DXValidationProvider p_valWalidator, ValidationRule p_vrRegula);
    }
}
