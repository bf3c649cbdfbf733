/*
 * Builds a DBStoredObject for an AFTER UPDATE trigger on KOX_KontrahenciPowiazania that deletes
 * KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'KOX' and KMR_TabelaID equal to an updated
 * row's KOX_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOX_KontrahenciPowiazania_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _obj = new DBStoredObject();
			_obj._Name = "AutoTrigger_KOX_KontrahenciPowiazania_Update_Komunikacja";
			_obj._Typ = DBStoredObjectTypes.TR;
			// In an update trigger, Inserted holds the new values, so if KOX_ID itself changes,
			// records of the new ID are removed.
			_obj._Text = 
				@"
CREATE TRIGGER AutoTrigger_KOX_KontrahenciPowiazania_Update_Komunikacja 
    ON KOX_KontrahenciPowiazania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KOX' AND KMR_TabelaID = KOX_ID

END
";

            return _obj;
		}
    }
}
