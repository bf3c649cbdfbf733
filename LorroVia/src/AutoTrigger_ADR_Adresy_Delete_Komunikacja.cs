/*
 * Builds the descriptor for an AFTER DELETE trigger on ADR_Adresy. For each deleted address ID not
 * already listed, the trigger adds a row to URE_UsunieteRekordy with URE_CzyWyslane 0. It then
 * removes the KMR_KomunikacjaRekordy rows for those IDs.
 */
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using TortaDor;

namespace LorroVia 
{
    public class AutoTrigger_ADR_Adresy_Delete_Komunikacja
    {
        /// <summary>
        /// The NOT EXISTS test is applied to each row of DELETED.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject StoredObject = new DBStoredObject();
            StoredObject._Name = "AutoTrigger_ADR_Adresy_Delete_Komunikacja";
            StoredObject._Typ = DBStoredObjectTypes.TR;
            // The URE insert uses the full table name 'ADR_Adresy', but the KMR delete matches on
            // the short tag 'ADR', so each string controls only its own side.
            StoredObject._Text = @"CREATE TRIGGER AutoTrigger_ADR_Adresy_Delete_Komunikacja 
    ON dbo.ADR_Adresy AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ADR_Adresy', 
        ADR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ADR_Adresy' and URE_TabelaID = ADR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ADR' AND KMR_TabelaID = ADR_ID

END
";
			
			return StoredObject;
        }
    }
};
