/*
 * Builds a DBStoredObject holding an AFTER UPDATE trigger on MXA_MagXArt. The trigger deletes the
 * KMR_KomunikacjaRekordy rows that belong to each updated MXA_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_MXA_MagXArt_Update_Komunikacja
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject resObj = new DBStoredObject();

            resObj._Name = "AutoTrigger_MXA_MagXArt_Update_Komunikacja";
            resObj._Typ = DBStoredObjectTypes.TR;

            // KMR rows are matched by the short name 'MXA', not by the full table name. An update
            // that touches no rows deletes nothing.
            resObj._Text = @"
CREATE TRIGGER AutoTrigger_MXA_MagXArt_Update_Komunikacja 
    ON MXA_MagXArt AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'MXA' AND KMR_TabelaID = MXA_ID

END
";

            return resObj;
        }
        #endregion
    }
}
