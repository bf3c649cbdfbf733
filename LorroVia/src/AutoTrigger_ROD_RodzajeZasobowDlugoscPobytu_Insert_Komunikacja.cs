/*
 * Packages an AFTER INSERT trigger on ROD_RodzajeZasobowDlugoscPobytu as a DBStoredObject, and
 * each call returns a new object holding the trigger's name, type and SQL text.
 */
using TortaDor;

namespace LorroVia
{   public class AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject objDBStoredObject = new DBStoredObject();

objDBStoredObject._Name = "AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert_Komunikacja";
objDBStoredObject._Typ = DBStoredObjectTypes.TR; //5
// The join on Inserted deletes the KMR_KomunikacjaRekordy rows tagged 'ROD' whose KMR_TabelaID
// equals a newly inserted ROD_ID.
objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Insert_Komunikacja 
    ON ROD_RodzajeZasobowDlugoscPobytu AFTER INSERT 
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
