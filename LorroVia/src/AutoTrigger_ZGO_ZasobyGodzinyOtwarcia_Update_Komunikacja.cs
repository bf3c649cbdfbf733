/*
 * Builds the stored-object description of an AFTER UPDATE trigger on ZGO_ZasobyGodzinyOtwarcia.
 * For each updated row, the trigger deletes the KMR_KomunikacjaRekordy rows tagged 'ZGO' whose
 * KMR_TabelaID equals that row's ZGO_ID.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Wyzwalacz AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update_Komunikacja
    /// </summary> 
    public class AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbStoredObject = new DBStoredObject();
            // Dane opisowe obiektu - prezentowane na liście obiektów
            _dbStoredObject._Name = "AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update_Komunikacja";
            _dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Definicja obiektu
            _dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Update_Komunikacja 
    ON ZGO_ZasobyGodzinyOtwarcia AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZGO' AND KMR_TabelaID = ZGO_ID

END
";
            // The returned object only carries the name, type and CREATE TRIGGER text, and nothing
            // is executed against the database here.
            return _dbStoredObject;
        }
    }
}
