namespace LorroVia
{
	/// <summary>
	/// Builds an AFTER DELETE trigger that records deleted OBR_Obrazki IDs in URE_UsunieteRekordy
	/// and removes their pending KMR entries keyed 'OBR'.
	/// </summary>
	public class AutoTrigger_OBR_Obrazki_Delete_Komunikacja
	{
		public static TortaDor.DBStoredObject CreateStoredObject()
		{
			TortaDor.DBStoredObject ret = new TortaDor.DBStoredObject();


			ret._Name = "AutoTrigger_OBR_Obrazki_Delete_Komunikacja";
			ret._Typ = TortaDor.DBStoredObjectTypes.TR;
			// The IF NOT EXISTS guards only the INSERT. Only deleted IDs not already in
			// URE_UsunieteRekordy are inserted. The KMR delete after it always runs.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_OBR_Obrazki_Delete_Komunikacja 
    ON OBR_Obrazki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OBR_Obrazki', 
        OBR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OBR_Obrazki' and URE_TabelaID = OBR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID = OBR_ID

END
";
			return ret;
		}
	}
}
