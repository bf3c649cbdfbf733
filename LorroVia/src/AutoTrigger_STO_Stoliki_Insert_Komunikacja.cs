/*
 * Builds an after-insert trigger on STO_Stoliki as a DBStoredObject holding its name, trigger type
 * and CREATE TRIGGER text.
 */
using TortaDor;

#pragma warning disable 1591

namespace LorroVia
{
    #region AutoTrigger_STO_Stoliki_Insert_Komunikacja

    public class AutoTrigger_STO_Stoliki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_STO_Stoliki_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // For each inserted row, the trigger deletes KMR_KomunikacjaRekordy entries tagged
            // 'STO' whose KMR_TabelaID equals that row's STO_ID.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_STO_Stoliki_Insert_Komunikacja 
    ON STO_Stoliki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'STO' AND KMR_TabelaID = STO_ID

END
";

            return storedObject;
        }
    }

    #endregion

}
