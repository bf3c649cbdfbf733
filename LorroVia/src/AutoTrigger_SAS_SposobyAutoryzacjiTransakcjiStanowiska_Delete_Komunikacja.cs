/*
 * Builds the DBStoredObject for an AFTER DELETE trigger on
 * SAS_SposobyAutoryzacjiTransakcjiStanowiska. The trigger records deleted IDs in
 * URE_UsunieteRekordy with URE_CzyWyslane 0 and then removes the matching KMR_KomunikacjaRekordy
 * rows.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete_Komunikacja";
            // URE rows are keyed by the full table name, while KMR rows use the short code 'SAS'.
            // The IF EXISTS guard applies only to the INSERT that follows it. The duplicate check
            // reads URE_UsunieteRekordy with NOLOCK, so it also sees uncommitted rows from other
            // sessions.
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // runs in every case.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SAS_SposobyAutoryzacjiTransakcjiStanowiska_Delete_Komunikacja 
    ON SAS_SposobyAutoryzacjiTransakcjiStanowiska AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SAS_SposobyAutoryzacjiTransakcjiStanowiska', 
        SAS_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SAS_SposobyAutoryzacjiTransakcjiStanowiska' and URE_TabelaID = SAS_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SAS' AND KMR_TabelaID = SAS_ID

END
";
            return storedObject;
        }
    }
}
