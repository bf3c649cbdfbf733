/*
 * Builds the definition of an AFTER DELETE trigger on ZOL_ZapytaniaOfertoweLinijki. For each
 * deleted row it adds a URE_UsunieteRekordy row with the table name, the deleted ZOL_ID and
 * URE_CzyWyslane set to 0. A delete that removes no rows adds nothing.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZOL_ZapytaniaOfertoweLinijki_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {

            var Result = new DBStoredObject();
            Result._Name = "AutoTrigger_ZOL_ZapytaniaOfertoweLinijki_Delete_Komunikacja";
            Result._Typ = DBStoredObjectTypes.TR;
            Result._Text =
@"CREATE TRIGGER AutoTrigger_ZOL_ZapytaniaOfertoweLinijki_Delete_Komunikacja 
    ON ZOL_ZapytaniaOfertoweLinijki AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZOL_ZapytaniaOfertoweLinijki', 
        ZOL_ID, 
        0 
    FROM Deleted 

END
";



            return Result;

        }
    }
}
