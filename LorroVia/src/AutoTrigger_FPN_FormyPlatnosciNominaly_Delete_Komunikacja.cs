using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Plik generuje trigger dla komunikacji dla DELETE z tabeli FPN_FormyPlatnosciNominaly 
	/// </summary>
	public class AutoTrigger_FPN_FormyPlatnosciNominaly_Delete_Komunikacja
	{
		/// <summary>
		/// Builds an AFTER DELETE trigger on FPN_FormyPlatnosciNominaly for branch exchange. It
		/// records deleted IDs in URE_UsunieteRekordy, marked as not sent. Only deleted IDs not
		/// already in URE_UsunieteRekordy are inserted. Matching KMR_KomunikacjaRekordy entries
		/// are then removed using the short code 'FPN'.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject obj =
				new DBStoredObject();
			obj._Name = "AutoTrigger_FPN_FormyPlatnosciNominaly_Delete_Komunikacja";
			obj._Typ = DBStoredObjectTypes.TR;
			obj._Text = @"
CREATE TRIGGER AutoTrigger_FPN_FormyPlatnosciNominaly_Delete_Komunikacja 
    ON FPN_FormyPlatnosciNominaly AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FPN_FormyPlatnosciNominaly', 
        FPN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'FPN_FormyPlatnosciNominaly' and URE_TabelaID = FPN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'FPN' AND KMR_TabelaID = FPN_ID

END
";
			return obj;
		}
	}
}
