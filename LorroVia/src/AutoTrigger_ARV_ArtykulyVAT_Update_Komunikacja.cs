/*
 * Supplies, as a DBStoredObject of type TR, an AFTER UPDATE trigger on ARV_ArtykulyVAT. It deletes
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'ARV' and whose KMR_TabelaID equals an
 * updated row's ARV_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARV_ArtykulyVAT_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_ARV_ArtykulyVAT_Update_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Update_Komunikacja 
    ON ARV_ArtykulyVAT AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ARV' AND KMR_TabelaID = ARV_ID

END
";
			return SO;
        }

    }
}
