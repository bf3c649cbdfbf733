namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	/// <summary>
	/// Builds the AFTER DELETE trigger that logs deleted KKW_KonwersjaKoduPocztowegoNaWojewodztwa
	/// rows for replication and removes their KMR entries keyed by the prefix 'KKW'.
	/// </summary>
	public class AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja";
			dSO._Typ = DBStoredObjectTypes.Trigger;
			// Runs after the INSTEAD OF DELETE trigger has issued the real delete. If any deleted
			// id is already in URE_UsunieteRekordy, the whole batch insert is skipped, while the
			// KMR cleanup always runs.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KKW_KonwersjaKoduPocztowegoNaWojewodztwa_Delete_Komunikacja 
    ON KKW_KonwersjaKoduPocztowegoNaWojewodztwa AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'KKW_KonwersjaKoduPocztowegoNaWojewodztwa' and URE_TabelaID = KKW_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KKW_KonwersjaKoduPocztowegoNaWojewodztwa', 
        KKW_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KKW' AND KMR_TabelaID = KKW_ID

END
";
			return dSO;
		}
	}
}
