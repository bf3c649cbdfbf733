/*
 * Produces an AFTER UPDATE trigger on ZXZ_ZdiXZgz that deletes KMR_KomunikacjaRekordy rows tagged
 * 'ZXZ'. In an update, Inserted holds the new values, so rows are matched on each ZXZ_ID as it
 * stands after the change.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXZ_ZdiXZgz_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_ZXZ_ZdiXZgz_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXZ_ZdiXZgz_Update_Komunikacja 
    ON ZXZ_ZdiXZgz AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZXZ' AND KMR_TabelaID = ZXZ_ID

END
";


            return storedObject;
        }
    }
}
