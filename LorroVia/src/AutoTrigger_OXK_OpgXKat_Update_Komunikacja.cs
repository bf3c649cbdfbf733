/*
 * Returns the stored-object description of an AFTER UPDATE trigger on OXK_OpgXKat, whose text
 * deletes the KMR_KomunikacjaRekordy rows tagged 'OXK' whose KMR_TabelaID equals an updated row's
 * OXK_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXK_OpgXKat_Update_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
        o._Name = @"AutoTrigger_OXK_OpgXKat_Update_Komunikacja";
        o._Typ = DBStoredObjectTypes.TR;
        o._Text = @"
CREATE TRIGGER AutoTrigger_OXK_OpgXKat_Update_Komunikacja 
    ON OXK_OpgXKat AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'OXK' AND KMR_TabelaID = OXK_ID

END
";

            return o;
        }
    }
}
