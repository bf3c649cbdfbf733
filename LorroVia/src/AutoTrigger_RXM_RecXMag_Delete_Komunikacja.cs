namespace LorroVia
{
	/// <summary>
	/// Builds the AFTER DELETE trigger that queues deleted RXM_RecXMag IDs for sending to branches.
	/// </summary>
	public class AutoTrigger_RXM_RecXMag_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			var dbObj = new TortaDor.DBStoredObject();
			dbObj._Name = "AutoTrigger_RXM_RecXMag_Delete_Komunikacja";
			dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. Only the INSERT
			// depends on it; the KMR cleanup under the short prefix 'RXM' always runs.
			dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXM_RecXMag_Delete_Komunikacja 
    ON RXM_RecXMag AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXM_RecXMag', 
        RXM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXM_RecXMag' and URE_TabelaID = RXM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXM' AND KMR_TabelaID = RXM_ID

END
";
			return dbObj;
		}
	}
}
