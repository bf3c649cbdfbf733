// AutoTrigger_KXB_KonXBra_Update_Komunikacja
namespace LorroVia
{
    /// <summary>
    /// Holds only a factory for the AFTER UPDATE trigger that clears KMR_KomunikacjaRekordy entries
    /// for updated KXB_KonXBra rows.
    /// </summary>
    public class AutoTrigger_KXB_KonXBra_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObjectRet = default(TortaDor.DBStoredObject);
            DBStoredObjectRet = new TortaDor.DBStoredObject();
            DBStoredObjectRet._Name = "AutoTrigger_KXB_KonXBra_Update_Komunikacja";
            DBStoredObjectRet._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The join deletes only the KMR_KomunikacjaRekordy rows with KMR_TabelaNazwa 'KXB' and
            // a KMR_TabelaID found among Inserted's KXB_ID values. An update touching no rows
            // deletes nothing.
            DBStoredObjectRet._Text = @"
CREATE TRIGGER AutoTrigger_KXB_KonXBra_Update_Komunikacja 
    ON KXB_KonXBra AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'KXB' AND KMR_TabelaID = KXB_ID

END
";
            return DBStoredObjectRet;
        }
    }
}
