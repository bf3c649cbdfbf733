/*
 * Builds the definition of an AFTER INSERT trigger on UZU_UliceZamianaUlic that deletes
 * KMR_KomunikacjaRekordy rows keyed by 'UZU' and each newly inserted UZU_ID.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UZU_UliceZamianaUlic_Insert_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_UZU_UliceZamianaUlic_Insert_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // The KMR key uses the three-letter prefix 'UZU', not the full table name; an
                // insert adding no rows removes nothing.
                DBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_UZU_UliceZamianaUlic_Insert_Komunikacja 
    ON UZU_UliceZamianaUlic AFTER INSERT 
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
