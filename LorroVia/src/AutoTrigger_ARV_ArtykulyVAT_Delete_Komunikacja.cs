/*
 * Builds the stored-object descriptor for an AFTER DELETE trigger on ARV_ArtykulyVAT. For each
 * deleted row it records the full table name and ARV_ID in URE_UsunieteRekordy with URE_CzyWyslane
 * set to 0, then removes the matching KMR_KomunikacjaRekordy entries for those IDs.
 */
namespace LorroVia
{
   public class AutoTrigger_ARV_ArtykulyVAT_Delete_Komunikacja
   {
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         dbTrigger._Name = "AutoTrigger_ARV_ArtykulyVAT_Delete_Komunikacja";
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows use the
         // short code 'ARV' rather than the table name.
         dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ARV_ArtykulyVAT_Delete_Komunikacja 
    ON ARV_ArtykulyVAT AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ARV_ArtykulyVAT', 
        ARV_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ARV_ArtykulyVAT' and URE_TabelaID = ARV_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ARV' AND KMR_TabelaID = ARV_ID

END
";
         return dbTrigger;
      }

   }
}
