/*
 * Returns the text of an AFTER UPDATE trigger on ZUN_ZamiennikiUniwersalne, typed TR. It clears
 * KMR_KomunikacjaRekordy rows tagged 'ZUN' for each updated row, matching on the post-update
 * ZUN_ID taken from Inserted.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ZUN_ZamiennikiUniwersalne_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_ZUN_ZamiennikiUniwersalne_Update_Komunikacja";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZUN_ZamiennikiUniwersalne_Update_Komunikacja 
    ON ZUN_ZamiennikiUniwersalne AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZUN' AND KMR_TabelaID = ZUN_ID

END
";
            return dBStoredObject;
        }
    }
}
