/*
 * Builds the DBStoredObject for an AFTER DELETE trigger on SPO_StanowiskaPracyOperatorow. The
 * trigger records each deleted SPO_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0, and
 * removes the KMR_KomunikacjaRekordy rows that point at the deleted IDs.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_SPO_StanowiskaPracyOperatorow_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The IF EXISTS covers only the INSERT, so the KMR delete runs on every firing. That
            // delete matches KMR_TabelaNazwa 'SPO', not the full table name.
            return new DBStoredObject { _Name = "AutoTrigger_SPO_StanowiskaPracyOperatorow_Delete_Komunikacja", _Typ = DBStoredObjectTypes.TR, _Text=@"
CREATE TRIGGER AutoTrigger_SPO_StanowiskaPracyOperatorow_Delete_Komunikacja 
    ON SPO_StanowiskaPracyOperatorow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SPO_StanowiskaPracyOperatorow', 
        SPO_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SPO_StanowiskaPracyOperatorow' and URE_TabelaID = SPO_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SPO' AND KMR_TabelaID = SPO_ID

END
"};
        }
    }
}
