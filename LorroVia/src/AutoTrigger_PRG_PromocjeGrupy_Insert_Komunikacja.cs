/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on dbo.PRG_PromocjeGrupy. The trigger
 * deletes the KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'PRG' and whose KMR_TabelaID
 * equals an inserted PRG_ID, and it leaves the inserted rows as they are.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_PRG_PromocjeGrupy_Insert_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_PRG_PromocjeGrupy_Insert_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			SO._Text = @"CREATE TRIGGER AutoTrigger_PRG_PromocjeGrupy_Insert_Komunikacja 
    ON dbo.PRG_PromocjeGrupy AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRG' AND KMR_TabelaID = PRG_ID

END
";
			return SO;
		}
    }
}
