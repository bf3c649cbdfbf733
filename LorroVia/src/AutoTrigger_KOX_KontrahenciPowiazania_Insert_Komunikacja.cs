/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on KOX_KontrahenciPowiazania that deletes
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'KOX' and whose KMR_TabelaID equals an
 * inserted KOX_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOX_KontrahenciPowiazania_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _obj = new DBStoredObject();
			_obj._Name = "AutoTrigger_KOX_KontrahenciPowiazania_Insert_Komunikacja";
			_obj._Typ = DBStoredObjectTypes.TR;
			// A multi-row insert clears the matching records of all rows in one DELETE; rows
			// without records delete nothing.
			_obj._Text = 
				@"CREATE TRIGGER AutoTrigger_KOX_KontrahenciPowiazania_Insert_Komunikacja 
    ON KOX_KontrahenciPowiazania AFTER INSERT 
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
