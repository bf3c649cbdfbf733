/*
 * Builds an AFTER INSERT trigger on OXS_OprXSsp that deletes every KMR_KomunikacjaRekordy row
 * tagged 'OXS' whose KMR_TabelaID equals an OXS_ID just inserted.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using TortaDor;

namespace LorroVia
{
  public class AutoTrigger_OXS_OprXSsp_Insert_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      _DBStoredObject._Name = "AutoTrigger_OXS_OprXSsp_Insert_Komunikacja";
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      // It fires for each insert the INSTEAD OF trigger makes, so it matches the ids that trigger
      // assigned.
      _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_OXS_OprXSsp_Insert_Komunikacja 
    ON OXS_OprXSsp AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXS' AND KMR_TabelaID = OXS_ID

END
";
      return _DBStoredObject;
    }
  }
}
