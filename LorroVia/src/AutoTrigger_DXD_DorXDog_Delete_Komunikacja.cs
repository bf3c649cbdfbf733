using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla DELETE z tabeli DXD_DorXDog 
	/// </summary>
	public class AutoTrigger_DXD_DorXDog_Delete_Komunikacja
	{
		/// <summary>
		/// Builds an AFTER DELETE trigger on DXD_DorXDog. Only deleted IDs not already in
		/// URE_UsunieteRekordy are inserted. It then removes the KMR_KomunikacjaRekordy rows stored
		/// under the code 'DXD'.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_DXD_DorXDog_Delete_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			obj._Text = @"
CREATE TRIGGER AutoTrigger_DXD_DorXDog_Delete_Komunikacja 
    ON DXD_DorXDog AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DXD_DorXDog', 
        DXD_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'DXD_DorXDog' and URE_TabelaID = DXD_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'DXD' AND KMR_TabelaID = DXD_ID

END
";
			return obj;
		}
	}
}
