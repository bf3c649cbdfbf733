/*
 * Produces the script for an AFTER UPDATE trigger on MXM_MenXMlf. After any update it removes the
 * KMR_KomunikacjaRekordy rows tagged with the short prefix 'MXM' whose ID matches an updated row,
 * read from Inserted.
 */
namespace LorroVia
{
    public class AutoTrigger_MXM_MenXMlf_Update_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject objDBStoredObject = new TortaDor.DBStoredObject();
            objDBStoredObject._Name = "AutoTrigger_MXM_MenXMlf_Update_Komunikacja";
            objDBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            objDBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_MXM_MenXMlf_Update_Komunikacja 
    ON MXM_MenXMlf AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'MXM' AND KMR_TabelaID = MXM_ID

END
";
            return objDBStoredObject;
        }
    }

}
