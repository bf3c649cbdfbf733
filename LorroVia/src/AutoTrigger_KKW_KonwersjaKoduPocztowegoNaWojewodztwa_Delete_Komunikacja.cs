/*
 * Defines the AFTER DELETE trigger on KKW_KonwersjaKoduPocztowegoNaWojewodztwa, as a
 * DBStoredObject. The trigger logs each deleted KKW_ID in URE_UsunieteRekordy as unsent and
 * deletes the matching KMR_KomunikacjaRekordy rows.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja";
			// The duplicate check keys on the full table name and the ID, so an ID already logged
			// is skipped. The KMR join uses the short code 'KKW' instead.
			dSO._Typ = DBStoredObjectTypes.TR;
			// Runs after the INSTEAD OF DELETE trigger has issued the real delete. Only deleted
			// IDs not already in URE_UsunieteRekordy are inserted.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja 
    ON KKW_KonwersjaKoduPocztowegoNaWojewodztwa AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KKW_KonwersjaKoduPocztowegoNaWojewodztwa', 
        KKW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa' and URE_TabelaID = KKW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KKW' AND KMR_TabelaID = KKW_ID

END
";
			return dSO;
		}
	}
}
