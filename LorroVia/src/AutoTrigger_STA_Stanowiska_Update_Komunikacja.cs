/*
 * Supplies an AFTER UPDATE trigger on STA_Stanowiska. The trigger removes the
 * KMR_KomunikacjaRekordy entries tagged 'STA' for each updated row.
 */
namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger po updatach w tabeli STA_Stanowiska. Usuwa powiazane rekordy z tabeli KMR_KomunikacjaRekordy
    /// </summary>
    public class AutoTrigger_STA_Stanowiska_Update_Komunikacja
    {
        /// <summary>
        /// The join uses Inserted, which holds the post-update STA_ID. Entries keyed by a replaced
        /// old ID stay.
        /// </summary>
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_STA_Stanowiska_Update_Komunikacja 
    ON STA_Stanowiska AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'STA' AND KMR_TabelaID = STA_ID

END
";



        /// <summary>
        /// Builds the descriptor, with the script above as _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_STA_Stanowiska_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = strSql;

            return obj;
        }

    }

}
