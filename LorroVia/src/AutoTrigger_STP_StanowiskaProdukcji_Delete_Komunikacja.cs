namespace LorroVia
{
    using System.Runtime.Remoting;
    using TortaDor;

    /// <summary>
    /// Builds an AFTER DELETE trigger that records deleted STP_StanowiskaProdukcji rows in
    /// URE_UsunieteRekordy as unsent and clears their KMR_KomunikacjaRekordy entries tagged 'STP'.
    /// </summary>
    public class AutoTrigger_STP_StanowiskaProdukcji_Delete_Komunikacja
    {
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject ret = new DBStoredObject();
			ret._Name = "AutoTrigger_STP_StanowiskaProdukcji_Delete_Komunikacja";
			ret._Typ = DBStoredObjectTypes.TR;
			// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The record uses
			// the full table name, while the KMR delete uses the 'STP' prefix.
			ret._Text = @"
CREATE TRIGGER AutoTrigger_STP_StanowiskaProdukcji_Delete_Komunikacja 
    ON STP_StanowiskaProdukcji AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'STP_StanowiskaProdukcji', 
        STP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'STP_StanowiskaProdukcji' and URE_TabelaID = STP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'STP' AND KMR_TabelaID = STP_ID

END
";
			return ret;
		}
    }
}
