/*
 * Builds an AFTER UPDATE trigger on SXU_SspXFer that deletes the KMR_KomunikacjaRekordy rows
 * tagged 'SXU' for each updated SXU_ID. It joins the new values in Inserted, so a changed SXU_ID
 * clears only the entries under the new ID.
 */
namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    public class AutoTrigger_SXU_SspXFer_Update_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_SXU_SspXFer_Update_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			ret._Text = @"
CREATE TRIGGER AutoTrigger_SXU_SspXFer_Update_Komunikacja 
    ON SXU_SspXFer AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXU' AND KMR_TabelaID = SXU_ID

END
";
			return ret;
		}
    }
}
