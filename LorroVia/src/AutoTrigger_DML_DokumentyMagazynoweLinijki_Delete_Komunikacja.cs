/*
 * Builds the DBStoredObject, typed TR, for an AFTER DELETE trigger on
 * DML_DokumentyMagazynoweLinijki. Each deleted row is logged to URE_UsunieteRekordy with the full
 * table name, its DML_ID and URE_CzyWyslane 0, so a delete of many rows logs each of them.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_DML_DokumentyMagazynoweLinijki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_DML_DokumentyMagazynoweLinijki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = @"CREATE TRIGGER AutoTrigger_DML_DokumentyMagazynoweLinijki_Delete_Komunikacja 
    ON DML_DokumentyMagazynoweLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DML_DokumentyMagazynoweLinijki', 
        DML_ID, 
        0 
    FROM Deleted 

END
";
            return obj;
        }
    }
}
