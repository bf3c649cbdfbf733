/*
 * Builds the definition of an AFTER UPDATE trigger on UZU_UliceZamianaUlic that deletes
 * KMR_KomunikacjaRekordy rows keyed by 'UZU' and each updated UZU_ID.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UZU_UliceZamianaUlic_Update_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_UZU_UliceZamianaUlic_Update_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // Inserted holds the rows as they are after the update, so the join matches each
                // row's UZU_ID once updated.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_UZU_UliceZamianaUlic_Update_Komunikacja 
    ON UZU_UliceZamianaUlic AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'UZU' AND KMR_TabelaID = UZU_ID

END
";
                return DBStoredObject;
            }
        }
    
}
