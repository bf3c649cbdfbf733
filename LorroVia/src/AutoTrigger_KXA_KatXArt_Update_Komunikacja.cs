// AutoTrigger_KXA_KatXArt_Update_Komunikacja
namespace LorroVia
{
    /// <summary>
    /// Holds only a factory for the AFTER UPDATE trigger that clears KMR_KomunikacjaRekordy entries
    /// for updated KXA_KatXArt rows.
    /// </summary>
    public class AutoTrigger_KXA_KatXArt_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObjectRet = default(TortaDor.DBStoredObject);
            DBStoredObjectRet = new TortaDor.DBStoredObject();
            DBStoredObjectRet._Name = "AutoTrigger_KXA_KatXArt_Update_Komunikacja";
            DBStoredObjectRet._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join deletes only the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'KXA' and
            // a KMR_TabelaID found among Inserted's KXA_ID values. An update touching no rows
            // deletes nothing.
            DBStoredObjectRet._Text = @"
CREATE TRIGGER AutoTrigger_KXA_KatXArt_Update_Komunikacja 
    ON KXA_KatXArt AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXA' AND KMR_TabelaID = KXA_ID

END
";
            return DBStoredObjectRet;
        }
    }
}
