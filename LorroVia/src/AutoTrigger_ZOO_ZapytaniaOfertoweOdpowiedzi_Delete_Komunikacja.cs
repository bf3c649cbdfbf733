/*
 * Builds the definition of an AFTER DELETE trigger on ZOO_ZapytaniaOfertoweOdpowiedzi that copies
 * each deleted ZOO_ID into URE_UsunieteRekordy with the table name and URE_CzyWyslane 0. It runs
 * inside the delete's transaction, so a rolled-back delete leaves no URE row.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZOO_ZapytaniaOfertoweOdpowiedzi_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZOO_ZapytaniaOfertoweOdpowiedzi_Delete_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            Result._Text =
@"CREATE TRIGGER AutoTrigger_ZOO_ZapytaniaOfertoweOdpowiedzi_Delete_Komunikacja 
    ON ZOO_ZapytaniaOfertoweOdpowiedzi AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZOO_ZapytaniaOfertoweOdpowiedzi', 
        ZOO_ID, 
        0 
    FROM Deleted 

END
";



            return Result;

        }
    }
}
