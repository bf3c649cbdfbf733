/*
 * Returns a stored-object descriptor for an update trigger on PNN_PromocjeNazwy whose body matches
 * the insert trigger's.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PNN_PromocjeNazwy_Update_Komunikacja
    {

    public static DBStoredObject CreateStoredObject() {
            DBStoredObject _Obj = new DBStoredObject();
            _Obj._Name = "AutoTrigger_PNN_PromocjeNazwy_Update_Komunikacja";
            _Obj._Typ = DBStoredObjectTypes.TR;
            // After an update, Inserted holds the new row values, so the KMR_KomunikacjaRekordy
            // rows tagged 'PNN' are cleared for each updated row's current PNN_ID.
            _Obj._Text = @"
CREATE TRIGGER AutoTrigger_PNN_PromocjeNazwy_Update_Komunikacja 
    ON PNN_PromocjeNazwy AFTER UPDATE 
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
