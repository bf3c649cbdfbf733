/*
 * Returns a stored-object description of type TR whose SQL creates an AFTER UPDATE trigger on
 * OXS_OprXSsp. The trigger deletes the KMR_KomunikacjaRekordy rows tagged 'OXS' that hold the ID
 * of each updated row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXS_OprXSsp_Update_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisObj = new DBStoredObject();
			thisObj._Name = "AutoTrigger_OXS_OprXSsp_Update_Komunikacja";
			thisObj._Typ = DBStoredObjectTypes.TR;
			// Joining Inserted matches the OXS_ID values as they stand after the update.
			thisObj._Text = @"
CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Update_Komunikacja 
    ON OXS_OprXSsp AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXS' AND KMR_TabelaID = OXS_ID

END
";
			return thisObj;
        }
	}
}
