/*
 * Returns a TR stored-object description for an AFTER INSERT trigger on dbo.PUL_Pulpity. The
 * trigger deletes the KMR_KomunikacjaRekordy rows tagged 'PUL' whose KMR_TabelaID equals a newly
 * inserted PUL_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_PUL_Pulpity_Insert_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_PUL_Pulpity_Insert_Komunikacja";
			thisObj._Typ = DBStoredObjectTypes.TR;
			thisObj._Text = @"CREATE TRIGGER AutoTrigger_PUL_Pulpity_Insert_Komunikacja 
    ON dbo.PUL_Pulpity AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUL' AND KMR_TabelaID = PUL_ID

END
";
			return thisObj;
        }
	}
}
