using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER INSERT twin of the update trigger. It clears KMR entries tagged 'HXO' for
    /// the inserted IDs.
    /// </summary>
    public class AutoTrigger_HXO_OhnXObr_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject odo = new DBStoredObject();
            odo._Name = "AutoTrigger_HXO_OhnXObr_Insert_Komunikacja";
            odo._Typ = DBStoredObjectTypes.TR;
            odo._Text = @"
CREATE TRIGGER AutoTrigger_HXO_OhnXObr_Insert_Komunikacja 
    ON HXO_OhnXObr AFTER INSERT 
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
