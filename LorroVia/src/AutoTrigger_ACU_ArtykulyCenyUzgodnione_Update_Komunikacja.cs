/*
 * Builds the stored-object definition of an AFTER UPDATE trigger on ACU_ArtykulyCenyUzgodnione
 * that removes every KMR_KomunikacjaRekordy row tagged with table name 'ACU' whose KMR_TabelaID
 * equals the ACU_ID of an updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
             dbObj._Name = "AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_ACU_ArtykulyCenyUzgodnione_Update_Komunikacja 
    ON ACU_ArtykulyCenyUzgodnione AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ACU' AND KMR_TabelaID = ACU_ID

END
";
            return dbObj;

        }
    }
}
