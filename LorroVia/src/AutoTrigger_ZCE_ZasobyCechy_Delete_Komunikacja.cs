using System.Data.SqlClient;

namespace LorroVia
{
	/// <summary>
	/// Wraps the AFTER DELETE trigger on ZCE_ZasobyCechy that records deletions for exchange.
	/// </summary>
	public class AutoTrigger_ZCE_ZasobyCechy_Delete_Komunikacja
	{
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject SO = new TortaDor.DBStoredObject();
            SO._Name = "AutoTrigger_ZCE_ZasobyCechy_Delete_Komunikacja";
            SO._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The deletion log uses the full table name, while the sync markers use 'ZCE'. Only
            // deleted IDs not already in URE_UsunieteRekordy are inserted. New entries start
            // unsent, with CzyWyslane 0.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ZCE_ZasobyCechy_Delete_Komunikacja 
    ON ZCE_ZasobyCechy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZCE_ZasobyCechy', 
        ZCE_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZCE_ZasobyCechy' and URE_TabelaID = ZCE_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZCE' AND KMR_TabelaID = ZCE_ID

END
";
            return SO;
        }
    }
}
