/*
 * Builds the stored-object descriptor for an AFTER INSERT trigger on AKK_ArtykulyKodyKreskowe that
 * deletes KMR_KomunikacjaRekordy rows tagged 'AKK' whose ID matches an inserted AKK_ID.
 */
namespace LorroVia
{
   public class AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert_Komunikacja
   {
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         dbTrigger._Name = "AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert_Komunikacja";
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         // The join on Inserted covers a multi-row insert in one statement, and when nothing
         // matches, no rows are deleted.
         dbTrigger._Text = @"CREATE TRIGGER AutoTrigger_AKK_ArtykulyKodyKreskowe_Insert_Komunikacja 
    ON AKK_ArtykulyKodyKreskowe AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AKK' AND KMR_TabelaID = AKK_ID

END
";
         return dbTrigger;
      }

   }
}
