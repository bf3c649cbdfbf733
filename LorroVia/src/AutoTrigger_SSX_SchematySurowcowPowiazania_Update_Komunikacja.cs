/*
 * Supplies an AFTER UPDATE trigger on SSX_SchematySurowcowPowiazania. The trigger removes the
 * KMR_KomunikacjaRekordy entries tagged 'SSX' for each updated row.
 */
namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger po updatach w tabeli SSX_SchematySurowcowPowiazania. Usuwa powiazane rekordy z tabeli KMR_KomunikacjaRekordy
    /// </summary>
    public class AutoTrigger_SSX_SchematySurowcowPowiazania_Update_Komunikacja
    {
        /// <summary>
        /// Inserted holds the after-update values, so the match uses the new SSX_ID. If an update
        /// changes SSX_ID, entries under the old ID are not touched.
        /// </summary>
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_SSX_SchematySurowcowPowiazania_Update_Komunikacja 
    ON SSX_SchematySurowcowPowiazania AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SSX' AND KMR_TabelaID = SSX_ID

END
";



        /// <summary>
        /// Builds the descriptor, with the script above as _Text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_SSX_SchematySurowcowPowiazania_Update_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = strSql;

            return obj;
        }

    }

}
