/*
 * Builds the stored definition of an AFTER INSERT trigger for PAR_Parametry, which clears the
 * KMR_KomunikacjaRekordy rows tagged 'PAR' for each newly inserted PAR_ID.
 */
namespace LorroVia
{
    using TortaDor;

    public class AutoTrigger_PAR_Parametry_Insert_Komunikacja
    {
        #region Methods

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_PAR_Parametry_Insert_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join with Inserted handles multi-row inserts in one statement. An insert with no
            // matching KMR rows deletes nothing.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_PAR_Parametry_Insert_Komunikacja 
    ON PAR_Parametry AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PAR' AND KMR_TabelaID = PAR_ID

END
";
            return obj;
        }

        #endregion Methods
    }
}
