/*
 * Builds the DBStoredObject for an AFTER UPDATE trigger on SCK_SchematyDekretacjiKontaKsiegowe.
 * The trigger deletes the KMR_KomunikacjaRekordy rows tagged 'SCK' for every updated row.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Inserted holds the post-update values here, so KMR rows are matched by each row's
            // SCK_ID after the update.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update_Komunikacja 
    ON SCK_SchematyDekretacjiKontaKsiegowe AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'SCK' AND KMR_TabelaID = SCK_ID

END
";
            return storedObject;
        }
    }
}
