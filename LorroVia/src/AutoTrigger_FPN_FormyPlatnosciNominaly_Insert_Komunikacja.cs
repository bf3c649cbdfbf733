/*
 * Returns a trigger definition that, after rows are inserted into FPN_FormyPlatnosciNominaly,
 * deletes the 'FPN' rows of KMR_KomunikacjaRekordy whose KMR_TabelaID equals an inserted FPN_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_FPN_FormyPlatnosciNominaly_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_FPN_FormyPlatnosciNominaly_Insert_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // An insert of zero rows leaves Inserted empty, so the join deletes nothing.
            dbStoredObject._Text = @"CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Insert_Komunikacja 
    ON FPN_FormyPlatnosciNominaly AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'FPN' AND KMR_TabelaID = FPN_ID

END
";

            return dbStoredObject;
        }
    }
}
