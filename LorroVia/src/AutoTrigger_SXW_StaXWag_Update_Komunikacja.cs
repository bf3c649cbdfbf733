/*
 * Builds the stored-object definition of an AFTER UPDATE trigger on SXW_StaXWag that deletes
 * KMR_KomunikacjaRekordy rows tagged 'SXW' whose ID equals an updated row's new SXW_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SXW_StaXWag_Update_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_SXW_StaXWag_Update_Komunikacja";
t._Typ = DBStoredObjectTypes.TR;

t._Text = @"
CREATE TRIGGER AutoTrigger_SXW_StaXWag_Update_Komunikacja 
    ON SXW_StaXWag AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXW' AND KMR_TabelaID = SXW_ID

END
";

return t; }
}
}
