/*
 * Builds the definition of an AFTER DELETE trigger on RAH_RabatyHotelowe that records deleted IDs
 * in URE_UsunieteRekordy and clears their KMR_KomunikacjaRekordy entries.
 */
namespace LorroVia
{
    public class AutoTrigger_RAH_RabatyHotelowe_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_RAH_RabatyHotelowe_Delete_Komunikacja";
            // The IF has no BEGIN, so it guards only the INSERT, and the KMR delete runs even when
            // Deleted is empty. URE rows use the full name 'RAH_RabatyHotelowe', while KMR rows
            // use the prefix 'RAH'.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The 'RAH' KMR
            // rows are always cleared.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RAH_RabatyHotelowe_Delete_Komunikacja 
    ON RAH_RabatyHotelowe AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RAH_RabatyHotelowe', 
        RAH_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RAH_RabatyHotelowe' and URE_TabelaID = RAH_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RAH' AND KMR_TabelaID = RAH_ID

END
";


            return dbObj;

        }
    }
}
