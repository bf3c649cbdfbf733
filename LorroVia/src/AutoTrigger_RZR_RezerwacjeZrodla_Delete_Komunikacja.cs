/*
 * Builds a DBStoredObject for a SQL Server AFTER DELETE trigger on RZR_RezerwacjeZrodla. The
 * trigger records deleted RZR_IDs in URE_UsunieteRekordy under the full table name with
 * URE_CzyWyslane 0. It then removes the KMR_KomunikacjaRekordy rows that point at those IDs under
 * the short prefix 'RZR'.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_RZR_RezerwacjeZrodla_Delete_Komunikacja 
    {

        public static DBStoredObject CreateStoredObject()
        {
            var StoredTrigger = new DBStoredObject();
            #region---------------------------------------  metadane ---------------------------------------
            StoredTrigger._Name = "AutoTrigger_RZR_RezerwacjeZrodla_Delete_Komunikacja";
            // TR goes with the CREATE TRIGGER text below. No BEGIN...END wraps the INSERT, so IF
            // EXISTS guards only that statement. The KMR delete runs on every firing, and its join
            // matches nothing when no rows were deleted.
            StoredTrigger._Typ = DBStoredObjectTypes.TR;
            #endregion -------------------------------------------------------------------------------------

            #region---------------------------------------  tresc funkcji ---------------------------------------
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            StoredTrigger._Text = @"
CREATE TRIGGER AutoTrigger_RZR_RezerwacjeZrodla_Delete_Komunikacja 
    ON RZR_RezerwacjeZrodla AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RZR_RezerwacjeZrodla', 
        RZR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RZR_RezerwacjeZrodla' and URE_TabelaID = RZR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RZR' AND KMR_TabelaID = RZR_ID

END
";
            #endregion -------------------------------------------   ------------------------------------------

            return StoredTrigger;
        }
    }
}
