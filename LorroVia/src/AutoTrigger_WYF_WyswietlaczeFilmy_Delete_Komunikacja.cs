/*
 * Builds, without running it, the text of an AFTER DELETE trigger on WYF_WyswietlaczeFilmy and
 * returns it as a DBStoredObject of type TR. For the deleted rows, the trigger logs each WYF_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0. It also drops the KMR_KomunikacjaRekordy rows keyed
 * by the prefix 'WYF' and that ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_WYF_WyswietlaczeFilmy_Delete_Komunikacja
    {
        /// <summary>
        /// Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR delete is
        /// not under the IF and always runs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            // _Name repeats the trigger name written in the CREATE TRIGGER statement below.
            dBStoredObject._Name = "AutoTrigger_WYF_WyswietlaczeFilmy_Delete_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_WYF_WyswietlaczeFilmy_Delete_Komunikacja 
    ON WYF_WyswietlaczeFilmy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'WYF_WyswietlaczeFilmy', 
        WYF_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'WYF_WyswietlaczeFilmy' and URE_TabelaID = WYF_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'WYF' AND KMR_TabelaID = WYF_ID

END
";
            return dBStoredObject;
        }
    }
}
