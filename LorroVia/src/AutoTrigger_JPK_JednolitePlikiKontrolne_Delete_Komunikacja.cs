/*
 * Builds the definition of an AFTER DELETE trigger on dbo.JPK_JednolitePlikiKontrolne and packs it
 * as a DBStoredObject. The trigger copies each deleted JPK_ID into URE_UsunieteRekordy with
 * URE_CzyWyslane = 0.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_JPK_JednolitePlikiKontrolne_Delete_Komunikacja
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			dSO._Name = "AutoTrigger_JPK_JednolitePlikiKontrolne_Delete_Komunikacja";
			dSO._Typ = DBStoredObjectTypes.TR;
			// A multi-row delete adds one URE row per deleted row, and an empty delete adds none.
			dSO._Text = @"CREATE TRIGGER AutoTrigger_JPK_JednolitePlikiKontrolne_Delete_Komunikacja 
    ON dbo.JPK_JednolitePlikiKontrolne AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'JPK_JednolitePlikiKontrolne', 
        JPK_ID, 
        0 
    FROM Deleted 

END
";
			return dSO;
		}
	}
}
