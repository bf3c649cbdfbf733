/*
 * Builds the stored-object definition of an AFTER UPDATE trigger on SXT_SspXTor that deletes
 * KMR_KomunikacjaRekordy rows tagged 'SXT' whose ID equals an updated row's new SXT_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SXT_SspXTor_Update_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_SXT_SspXTor_Update_Komunikacja";
t._Typ = DBStoredObjectTypes.TR;

t._Text = @"
CREATE TRIGGER AutoTrigger_SXT_SspXTor_Update_Komunikacja 
    ON SXT_SspXTor AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXT' AND KMR_TabelaID = SXT_ID

END
";

return t; }
}
}
