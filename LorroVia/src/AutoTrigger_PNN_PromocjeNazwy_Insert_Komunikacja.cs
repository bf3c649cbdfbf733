/*
 * Returns a stored-object descriptor holding the name, trigger type and CREATE TRIGGER text for an
 * insert trigger on PNN_PromocjeNazwy.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PNN_PromocjeNazwy_Insert_Komunikacja
    {

    public static DBStoredObject CreateStoredObject() {
            DBStoredObject _Obj = new DBStoredObject();
            _Obj._Name = "AutoTrigger_PNN_PromocjeNazwy_Insert_Komunikacja";
            _Obj._Typ = DBStoredObjectTypes.TR;
            // Sync markers are matched by the short prefix 'PNN', and every row of a multi-row
            // insert clears the KMR_KomunikacjaRekordy rows keyed by its own PNN_ID.
            _Obj._Text = @"CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Insert_Komunikacja 
    ON PNN_PromocjeNazwy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PNN' AND KMR_TabelaID = PNN_ID

END
";
            return _Obj;
        }

    }
}
