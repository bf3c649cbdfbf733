/*
 * Produces an AFTER INSERT trigger on ZXZ_ZdiXZgz that deletes each KMR_KomunikacjaRekordy row
 * whose KMR_TabelaNazwa is 'ZXZ' and whose KMR_TabelaID equals a newly inserted ZXZ_ID; unmatched
 * rows are left alone.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZXZ_ZdiXZgz_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_ZXZ_ZdiXZgz_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_ZXZ_ZdiXZgz_Insert_Komunikacja 
    ON ZXZ_ZdiXZgz AFTER INSERT 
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
