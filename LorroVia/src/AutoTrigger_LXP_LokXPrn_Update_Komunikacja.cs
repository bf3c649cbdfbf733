/*
 * Builds a DBStoredObject of type TR. Its script creates an AFTER UPDATE trigger on LXP_LokXPrn
 * that deletes the KMR_KomunikacjaRekordy rows tagged 'LXP' whose KMR_TabelaID equals the new
 * LXP_ID of any updated row.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_LXP_LokXPrn_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();

            so._Name = "AutoTrigger_LXP_LokXPrn_Update_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
			
				so._Text =
@"
CREATE TRIGGER AutoTrigger_LXP_LokXPrn_Update_Komunikacja 
    ON LXP_LokXPrn AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'LXP' AND KMR_TabelaID = LXP_ID

END
";
            return so;
        }
    }
}
