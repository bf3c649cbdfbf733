/*
 * Builds the DBStoredObject for an AFTER INSERT trigger on SCK_SchematyDekretacjiKontaKsiegowe.
 * For each inserted SCK_ID, the trigger deletes the KMR_KomunikacjaRekordy rows whose
 * KMR_TabelaNazwa is 'SCK' and whose KMR_TabelaID equals that ID.
 */
using System.Data.SqlClient;
using TortaDor;



namespace LorroVia
{
    public class AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert_Komunikacja
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert_Komunikacja";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Because the trigger joins on Inserted, one statement that inserts several rows
            // clears the KMR rows for all of them at once.
            storedObject._Text = @"CREATE TRIGGER AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Insert_Komunikacja 
    ON SCK_SchematyDekretacjiKontaKsiegowe AFTER INSERT 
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
