/*
 * Builds the stored-object descriptor for an AFTER INSERT trigger on ANN_AnkietyNaglowki that
 * deletes KMR_KomunikacjaRekordy rows tagged 'ANN' whose ID matches an inserted ANN_ID.
 */
namespace LorroVia
{
   public class AutoTrigger_ANN_AnkietyNaglowki_Insert_Komunikacja
   {
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         dbTrigger._Name = "AutoTrigger_ANN_AnkietyNaglowki_Insert_Komunikacja";
         // TR marks the descriptor as a trigger, and _Text carries the whole CREATE TRIGGER
         // statement.
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         dbTrigger._Text = @"CREATE TRIGGER AutoTrigger_ANN_AnkietyNaglowki_Insert_Komunikacja 
    ON ANN_AnkietyNaglowki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ANN' AND KMR_TabelaID = ANN_ID

END
";
         return dbTrigger;
      }

   }
}
