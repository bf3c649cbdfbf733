/*
 * Returns a stored-object descriptor carrying a trigger that, after an update of
 * STP_StanowiskaProdukcji, row-locks and deletes each KMR_KomunikacjaRekordy entry keyed by the
 * prefix 'STP' and an updated STP_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_STP_StanowiskaProdukcji_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_STP_StanowiskaProdukcji_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The join runs over Inserted, so an update that touches no rows removes nothing, and
            // several updated rows clear all their entries in one statement.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_STP_StanowiskaProdukcji_Update_Komunikacja 
    ON STP_StanowiskaProdukcji AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'STP' AND KMR_TabelaID = STP_ID

END
";
            return dbObj;
        }
    }
}
