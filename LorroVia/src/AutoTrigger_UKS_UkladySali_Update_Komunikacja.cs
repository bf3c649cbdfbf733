/*
 * Builds the definition of an AFTER UPDATE trigger on UKS_UkladySali that deletes the
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaNazwa is 'UKS' and whose KMR_TabelaID is an updated
 * UKS_ID.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UKS_UkladySali_Update_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_UKS_UkladySali_Update_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // The join uses Inserted, so IDs are matched as they stand after the update; an
                // update touching no rows removes nothing.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_UKS_UkladySali_Update_Komunikacja 
    ON UKS_UkladySali AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UKS' AND KMR_TabelaID = UKS_ID

END
";
                return DBStoredObject;
            }
        }
    
}
