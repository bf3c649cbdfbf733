/*
 * Builds the definition of an AFTER INSERT trigger on dbo.PUS_PulpitySterowania. For each inserted
 * row, its SQL deletes the KMR_KomunikacjaRekordy rows tagged 'PUS' whose KMR_TabelaID equals the
 * new PUS_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_PUS_PulpitySterowania_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            storedObject._Name = "AutoTrigger_PUS_PulpitySterowania_Insert_Komunikacja";
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Only this trigger names its table with the dbo schema; the KMR table and the join
            // work as in the other insert triggers.
            string sqlStatement;

//BEGIN 'Auto-generated code for S4H

sqlStatement = @"CREATE TRIGGER AutoTrigger_PUS_PulpitySterowania_Insert_Komunikacja 
    ON dbo.PUS_PulpitySterowania AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'PUS' AND KMR_TabelaID = PUS_ID

END
";
//END 'Auto-generated code for S4H

            storedObject._Text = sqlStatement;
            return storedObject;
        }
    }
}
