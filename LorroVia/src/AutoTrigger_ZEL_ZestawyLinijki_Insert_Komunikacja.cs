/*
 * Builds the stored-object descriptor for an AFTER INSERT trigger on ZEL_ZestawyLinijki, which
 * deletes KMR_KomunikacjaRekordy rows tagged 'ZEL' whose KMR_TabelaID matches an inserted ZEL_ID.
 */
using System.Data.SqlClient;

namespace LorroVia
{
	public class AutoTrigger_ZEL_ZestawyLinijki_Insert_Komunikacja
	{
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject SO = new TortaDor.DBStoredObject();
            SO._Name = "AutoTrigger_ZEL_ZestawyLinijki_Insert_Komunikacja";
            SO._Typ = TortaDor.DBStoredObjectTypes.TR;
            // An insert that adds no rows leaves Inserted empty, so the join matches nothing and
            // no markers are removed.
            SO._Text = @"CREATE TRIGGER AutoTrigger_ZEL_ZestawyLinijki_Insert_Komunikacja 
    ON ZEL_ZestawyLinijki AFTER INSERT 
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
