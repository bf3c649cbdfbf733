/*
 * Supplies an AFTER INSERT trigger on ZGO_ZasobyGodzinyOtwarcia as a DBStoredObject of type TR,
 * holding the trigger name and its CREATE TRIGGER script.
 */
using TortaDor;
namespace LorroVia
{
    public class AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Insert_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Inserting a ZGO row clears any KMR rows tagged 'ZGO' that carry the same ID.
            obj._Text = @"CREATE TRIGGER AutoTrigger_ZGO_ZasobyGodzinyOtwarcia_Insert_Komunikacja 
    ON ZGO_ZasobyGodzinyOtwarcia AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ZGO' AND KMR_TabelaID = ZGO_ID

END
";
            return obj;
        }
    }
}
