/*
 * Builds the stored-object definition of an AFTER INSERT trigger on TRA_Trasy that deletes
 * KMR_KomunikacjaRekordy rows tagged 'TRA' whose ID equals an inserted row's TRA_ID.
 */
using TortaDor;

namespace LorroVia
{
public class AutoTrigger_TRA_Trasy_Insert_Komunikacja
{
public static TortaDor.DBStoredObject CreateStoredObject()
{
DBStoredObject t = new DBStoredObject();

t._Name = "AutoTrigger_TRA_Trasy_Insert_Komunikacja";
t._Typ = DBStoredObjectTypes.TR;

t._Text = @"CREATE TRIGGER AutoTrigger_TRA_Trasy_Insert_Komunikacja 
    ON TRA_Trasy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TRA' AND KMR_TabelaID = TRA_ID

END
";

return t; }
}
}
