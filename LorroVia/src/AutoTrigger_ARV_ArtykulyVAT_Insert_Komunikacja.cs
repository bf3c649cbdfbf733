/*
 * Supplies, as a DBStoredObject of type TR, an AFTER INSERT trigger on ARV_ArtykulyVAT that
 * deletes KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'ARV' whose KMR_TabelaID equals a newly
 * inserted ARV_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARV_ArtykulyVAT_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_ARV_ArtykulyVAT_Insert_Komunikacja";
            SO._Typ = DBStoredObjectTypes.TR;
            SO._Text = @"CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Insert_Komunikacja 
    ON ARV_ArtykulyVAT AFTER INSERT 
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
