/*
 * Returns a DBStoredObject holding the script of an AFTER INSERT trigger on SXB_SspXFeb. For each
 * inserted row, the trigger deletes the KMR_KomunikacjaRekordy rows tagged 'SXB' whose
 * KMR_TabelaID equals that row's SXB_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXB_SspXFeb_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject _dbstoredobject = new DBStoredObject();
            _dbstoredobject._Name = "AutoTrigger_SXB_SspXFeb_Insert_Komunikacja";
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            _dbstoredobject._Text = @"CREATE TRIGGER AutoTrigger_SXB_SspXFeb_Insert_Komunikacja 
    ON SXB_SspXFeb AFTER INSERT 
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
