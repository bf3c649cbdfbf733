/*
 * Packages an AFTER UPDATE trigger on ROD_RodzajeZasobowDlugoscPobytu as a DBStoredObject, and
 * each call returns a new object holding the trigger's name, type and SQL text.
 */
using TortaDor;

namespace LorroVia
{   public class AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objDBStoredObject = new DBStoredObject();

objDBStoredObject._Name = "AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update_Komunikacja";
objDBStoredObject._Typ = DBStoredObjectTypes.TR; //5
// Because the join uses Inserted, each updated row's new ROD_ID picks the 'ROD'
// KMR_KomunikacjaRekordy rows to delete.
objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update_Komunikacja 
    ON ROD_RodzajeZasobowDlugoscPobytu AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ROD' AND KMR_TabelaID = ROD_ID

END
";
            return objDBStoredObject;
        }
    }
}
