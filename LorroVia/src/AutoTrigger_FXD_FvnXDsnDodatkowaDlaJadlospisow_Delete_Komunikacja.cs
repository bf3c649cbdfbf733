/*
 * Builds, through CreateStoredObject, a DBStoredObject of type TR whose text is an AFTER DELETE
 * trigger on FXD_FvnXDsnDodatkowaDlaJadlospisow.
 */
using TortaDor;

namespace LorroVia {
    public class AutoTrigger_FXD_FvnXDsnDodatkowaDlaJadlospisow_Delete_Komunikacja {
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_FXD_FvnXDsnDodatkowaDlaJadlospisow_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Each deleted row adds one URE_UsunieteRekordy row with the table name, its FXD_ID
            // and URE_CzyWyslane set to 0, so a multi-row delete adds one row per deleted row.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_FXD_FvnXDsnDodatkowaDlaJadlospisow_Delete_Komunikacja 
    ON FXD_FvnXDsnDodatkowaDlaJadlospisow AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'FXD_FvnXDsnDodatkowaDlaJadlospisow', 
        FXD_ID, 
        0 
    FROM Deleted 

END
";

            return dbObj;
        }


    }
}
