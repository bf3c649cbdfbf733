/*
 * Defines an AFTER UPDATE trigger on VAT_VAT that clears the KMR_KomunikacjaRekordy entries of the
 * updated rows.
 */
namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_VAT_VAT_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_VAT_VAT_Update_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join reads Inserted, so entries match each row's VAT_ID after the update, under
            // the short name 'VAT'.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_VAT_VAT_Update_Komunikacja 
    ON VAT_VAT AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'VAT' AND KMR_TabelaID = VAT_ID

END
";
            return obj;
        }
    }
}
