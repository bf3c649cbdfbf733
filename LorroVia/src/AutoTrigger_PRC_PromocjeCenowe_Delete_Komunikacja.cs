using System.Data.SqlClient;
using System.Data.OleDb;
using TortaDor;

namespace LorroVia
{
/// <summary>
/// Builds the AFTER DELETE trigger for PRC_PromocjeCenowe. It records deleted IDs in
/// URE_UsunieteRekordy, which feeds data exchange between sites, and removes the
/// KMR_KomunikacjaRekordy entries for those rows, whose KMR_TabelaNazwa holds the prefix 'PRC', not
/// the full table name.
/// </summary>
public class AutoTrigger_PRC_PromocjeCenowe_Delete_Komunikacja
{
	public static DBStoredObject CreateStoredObject()
	{
		DBStoredObject tr = new DBStoredObject();
		tr._Name = "AutoTrigger_PRC_PromocjeCenowe_Delete_Komunikacja";
		tr._Typ = DBStoredObjectTypes.TR;
		// The IF NOT EXISTS covers only the INSERT, so the KMR delete always runs. Only deleted
		// IDs not already in URE_UsunieteRekordy are inserted.
		tr._Text = @"
CREATE TRIGGER AutoTrigger_PRC_PromocjeCenowe_Delete_Komunikacja 
    ON PRC_PromocjeCenowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PRC_PromocjeCenowe', 
        PRC_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PRC_PromocjeCenowe' and URE_TabelaID = PRC_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PRC' AND KMR_TabelaID = PRC_ID

END
";
		return tr;
	}
}
}
