/*
 * Builds an AFTER INSERT trigger on PAN_Panstwa that removes KMR_KomunikacjaRekordy rows tagged
 * 'PAN' whose KMR_TabelaID matches an inserted PAN_ID.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_PAN_Panstwa_Insert_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      _DBStoredObject._Name = "AutoTrigger_PAN_Panstwa_Insert_Komunikacja";
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // Inserted rows with no matching record delete nothing, and a multi-row insert clears
      // records for every inserted id in one statement.
      _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_PAN_Panstwa_Insert_Komunikacja 
    ON PAN_Panstwa AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PAN' AND KMR_TabelaID = PAN_ID

END
";
      return _DBStoredObject;
    }
  }
}
