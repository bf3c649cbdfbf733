// Descr: Trigger Creator


using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger on DMD_DokumentyMagazynoweKosztyDodatkowe that writes one
    /// URE_UsunieteRekordy row per deleted row, with the full table name, the deleted DMD_ID and
    /// URE_CzyWyslane set to 0.
    /// </summary>
    public class AutoTrigger_DMD_DokumentyMagazynoweKosztyDodatkowe_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_DMD_DokumentyMagazynoweKosztyDodatkowe_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Unlike the CEW trigger, no filter skips IDs already in URE_UsunieteRekordy, and no
            // KMR_KomunikacjaRekordy rows are removed.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_DMD_DokumentyMagazynoweKosztyDodatkowe_Delete_Komunikacja 
    ON DMD_DokumentyMagazynoweKosztyDodatkowe AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'DMD_DokumentyMagazynoweKosztyDodatkowe', 
        DMD_ID, 
        0 
    FROM Deleted 

END
";

            return dbObj;
        }
    }


}
