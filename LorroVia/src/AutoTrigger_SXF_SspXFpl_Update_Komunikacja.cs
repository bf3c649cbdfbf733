/*
 * Returns a DBStoredObject of type TR holding the CREATE TRIGGER text for an AFTER UPDATE trigger
 * on SXF_SspXFpl.
 */
using TortaDor;
namespace LorroVia
{ public class AutoTrigger_SXF_SspXFpl_Update_Komunikacja
{
public static DBStoredObject CreateStoredObject()
{
DBStoredObject myobj = new DBStoredObject();
myobj._Name = "AutoTrigger_SXF_SspXFpl_Update_Komunikacja";
myobj._Typ = DBStoredObjectTypes.TR;
// Inserted holds the new values, so updating the row with SXF_ID 5 clears 'SXF' KMR rows with
// KMR_TabelaID 5.
myobj._Text = "\r\nCREATE TRIGGER AutoTrigger_SXF_SspXFpl_Update_Komunikacja \r\n    ON SXF_SspXFpl AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'SXF' AND KMR_TabelaID = SXF_ID\r\n\r\nEND\r\n";
return myobj;
} 
} }
