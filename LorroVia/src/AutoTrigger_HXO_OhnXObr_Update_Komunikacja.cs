using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER UPDATE trigger on HXO_OhnXObr. It deletes the KMR_KomunikacjaRekordy entries
    /// with table name 'HXO' for the updated IDs.
    /// </summary>
    public class AutoTrigger_HXO_OhnXObr_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject odo = new DBStoredObject();
            odo._Name = "AutoTrigger_HXO_OhnXObr_Update_Komunikacja";
            odo._Typ = DBStoredObjectTypes.TR;
            odo._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Update_Komunikacja 
    ON HXO_OhnXObr AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'HXO' AND KMR_TabelaID = HXO_ID

END
";
            return odo;
        }
    }
}
