/*
 * Packages an AFTER UPDATE trigger on STO_Stoliki as a DBStoredObject with trigger type TR and its
 * CREATE TRIGGER text.
 */
using TortaDor;
namespace LorroVia
{ public class AutoTrigger_STO_Stoliki_Update_Komunikacja
{
public static DBStoredObject CreateStoredObject()
{
DBStoredObject myobj = new DBStoredObject();
myobj._Name = "AutoTrigger_STO_Stoliki_Update_Komunikacja";
myobj._Typ = DBStoredObjectTypes.TR;
// Updating the row with STO_ID 7 deletes KMR rows tagged 'STO' with KMR_TabelaID 7.
myobj._Text = "\r\nCREATE TRIGGER AutoTrigger_STO_Stoliki_Update_Komunikacja \r\n    ON STO_Stoliki AFTER UPDATE \r\nAS\r\nBEGIN\r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN Inserted ON KMR_TabelaNazwa = 'STO' AND KMR_TabelaID = STO_ID\r\n\r\nEND\r\n";
return myobj;
} 
} }
