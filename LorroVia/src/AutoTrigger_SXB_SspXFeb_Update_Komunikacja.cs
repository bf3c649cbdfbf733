/*
 * Returns a DBStoredObject holding an AFTER UPDATE trigger on SXB_SspXFeb that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'SXB' for each updated row. It joins Inserted, so rows are
 * matched on the SXB_ID values after the update.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXB_SspXFeb_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXB_SspXFeb_Update_Komunikacja";
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_SXB_SspXFeb_Update_Komunikacja 
    ON SXB_SspXFeb AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SXB' AND KMR_TabelaID = SXB_ID

END
";
            return _dbstoredobject;
        }
    }
}
