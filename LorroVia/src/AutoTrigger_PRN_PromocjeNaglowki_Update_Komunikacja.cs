/*
 * Builds the definition of an AFTER UPDATE trigger on dbo.PRN_PromocjeNaglowki. It joins the
 * Inserted pseudo-table, so it matches on each row's PRN_ID after the update. The matching
 * KMR_KomunikacjaRekordy rows tagged 'PRN' are deleted.
 */
using TortaDor;

namespace LorroVia

{
  public class AutoTrigger_PRN_PromocjeNaglowki_Update_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      _DBStoredObject._Name = "AutoTrigger_PRN_PromocjeNaglowki_Update_Komunikacja";
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Update_Komunikacja 
    ON dbo.PRN_PromocjeNaglowki AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PRN' AND KMR_TabelaID = PRN_ID

END
";
      return _DBStoredObject;
    }
  }
}
