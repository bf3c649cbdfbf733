/*
 * Builds a DBStoredObject for an AFTER INSERT trigger on OBR_Obrazki that deletes the
 * KMR_KomunikacjaRekordy rows tagged 'OBR' whose KMR_TabelaID equals any newly inserted OBR_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OBR_Obrazki_Insert_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_OBR_Obrazki_Insert_Komunikacja";
            so._Typ = DBStoredObjectTypes.TR;
            so._Text = @"CREATE TRIGGER AutoTrigger_OBR_Obrazki_Insert_Komunikacja 
    ON OBR_Obrazki AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OBR' AND KMR_TabelaID = OBR_ID

END
";

            return so;
        }
    }
}
