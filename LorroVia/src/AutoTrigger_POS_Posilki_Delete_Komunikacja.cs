/*
 * Builds a DBStoredObject for an AFTER DELETE trigger on POS_Posilki. The trigger logs each
 * deleted POS_ID in URE_UsunieteRekordy with URE_CzyWyslane 0, skipping IDs already logged. Its
 * KMR_KomunikacjaRekordy delete, keyed by 'POS' and the ID, sits outside the IF and runs on every
 * firing.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_POS_Posilki_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject SO = new DBStoredObject();
			SO._Name =        "AutoTrigger_POS_Posilki_Delete_Komunikacja";
			SO._Typ =         DBStoredObjectTypes.TR;
			SO._Text = @"
CREATE TRIGGER AutoTrigger_POS_Posilki_Delete_Komunikacja 
    ON POS_Posilki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'POS_Posilki', 
        POS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'POS_Posilki' and URE_TabelaID = POS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'POS' AND KMR_TabelaID = POS_ID

END
";
			return SO;
		}
    }
}
