/*
 * Builds the definition of an AFTER INSERT trigger on dbo.PRN_PromocjeNaglowki. For each inserted
 * PRN_ID, the trigger deletes the KMR_KomunikacjaRekordy rows tagged 'PRN' with that ID. If no
 * rows were inserted, the join matches nothing.
 */
using TortaDor;

namespace LorroVia

{
  public class AutoTrigger_PRN_PromocjeNaglowki_Insert_Komunikacja
  {
    public static DBStoredObject CreateStoredObject()
    {
      DBStoredObject _DBStoredObject = new DBStoredObject();
      _DBStoredObject._Name = "AutoTrigger_PRN_PromocjeNaglowki_Insert_Komunikacja";
      _DBStoredObject._Typ = DBStoredObjectTypes.TR;
      _DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_PRN_PromocjeNaglowki_Insert_Komunikacja 
    ON dbo.PRN_PromocjeNaglowki AFTER INSERT 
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
