/*
 * Builds the stored-object definition of an AFTER INSERT trigger on SXW_StaXWag that deletes
 * KMR_KomunikacjaRekordy rows tagged 'SXW' whose ID equals an inserted row's SXW_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_SXW_StaXWag_Insert_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_SXW_StaXWag_Insert_Komunikacja";
t._Typ = DBStoredObjectTypes.TR;

t._Text = @"CREATE TRIGGER AutoTrigger_SXW_StaXWag_Insert_Komunikacja 
    ON SXW_StaXWag AFTER INSERT 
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
