/*
 * Builds the CREATE TRIGGER text for an AFTER UPDATE trigger on PUP_PulpityPowiazania and wraps
 * it, with its name and type TR, in a DBStoredObject. The method only fills the object and runs
 * nothing itself.
 */
using TortaDor;

	/// <summary>
	/// Klasa tworzy wyzwalacz PUP_PulpityPowiazania_Update_Komunikacja
	/// </summary>
	

namespace LorroVia
{

	public class AutoTrigger_PUP_PulpityPowiazania_Update_Komunikacja
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PUP_PulpityPowiazania_Update_Komunikacja" ;
            dbObj._Typ = DBStoredObjectTypes.TR ;
            // Each update deletes the KMR_KomunikacjaRekordy rows tagged 'PUP' whose KMR_TabelaID
            // equals an updated PUP_ID.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PUP_PulpityPowiazania_Update_Komunikacja 
    ON PUP_PulpityPowiazania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUP' AND KMR_TabelaID = PUP_ID

END
";

            return dbObj;
        }
    }
}
