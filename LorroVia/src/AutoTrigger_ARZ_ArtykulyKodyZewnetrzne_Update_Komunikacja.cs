/*
 * Builds the descriptor for an AFTER UPDATE trigger on ARZ_ArtykulyKodyZewnetrzne that removes the
 * KMR_KomunikacjaRekordy rows tagged 'ARZ' for each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbso = new DBStoredObject();
            dbso._Name = "AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update_Komunikacja";
            dbso._Typ = DBStoredObjectTypes.TR;
            // The match uses Inserted, which holds the rows' values after the update, so an entry
            // is found by the new ARZ_ID.
            dbso._Text = @"
CREATE TRIGGER AutoTrigger_ARZ_ArtykulyKodyZewnetrzne_Update_Komunikacja 
    ON ARZ_ArtykulyKodyZewnetrzne AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ARZ' AND KMR_TabelaID = ARZ_ID

END
";

            return dbso;
        }

    }
}
