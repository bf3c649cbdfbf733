/*
 * Builds the stored-object descriptor for an AFTER UPDATE trigger on ZEL_ZestawyLinijki, which
 * deletes KMR_KomunikacjaRekordy rows tagged 'ZEL' for each updated row's ID.
 */
using System.Data.SqlClient;

namespace LorroVia
{
	public class AutoTrigger_ZEL_ZestawyLinijki_Update_Komunikacja
	{
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject SO = new TortaDor.DBStoredObject();
            SO._Name = "AutoTrigger_ZEL_ZestawyLinijki_Update_Komunikacja";
            SO._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join uses Inserted, which holds post-update values, so if ZEL_ID itself changes,
            // only markers for the new ID are removed.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ZEL_ZestawyLinijki_Update_Komunikacja 
    ON ZEL_ZestawyLinijki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZEL' AND KMR_TabelaID = ZEL_ID

END
";
            return SO;
        }
    }
}
