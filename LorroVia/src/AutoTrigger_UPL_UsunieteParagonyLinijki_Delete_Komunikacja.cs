/*
 * Builds the definition of an AFTER DELETE trigger on UPL_UsunieteParagonyLinijki that adds one
 * URE_UsunieteRekordy row, with URE_CzyWyslane 0, for each deleted UPL_ID.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UPL_UsunieteParagonyLinijki_Delete_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_UPL_UsunieteParagonyLinijki_Delete_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // Nothing is checked against existing URE rows, so an ID already recorded gets
                // another row; an empty Deleted set inserts nothing, and no KMR rows are touched.
                DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_UPL_UsunieteParagonyLinijki_Delete_Komunikacja 
    ON UPL_UsunieteParagonyLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UPL_UsunieteParagonyLinijki', 
        UPL_ID, 
        0 
    FROM Deleted 

END
";
                return DBStoredObject;
            }
        }
    
}
