/*
 * Builds and returns the DBStoredObject for an AFTER DELETE trigger on
 * KZK_KontrahenciZamianaKontrahentow. The trigger records each deleted KZK_ID in
 * URE_UsunieteRekordy with URE_CzyWyslane 0. It then removes the KMR_KomunikacjaRekordy rows whose
 * KMR_TabelaNazwa is 'KZK' and whose KMR_TabelaID equals a deleted ID.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // An ID already listed under this table name in URE_UsunieteRekordy gets no second
            // row. The KMR delete lies outside the IF, and on an empty DELETED its join matches
            // nothing.
            dbStoredObject._Text =
@"
CREATE TRIGGER AutoTrigger_KZK_KontrahenciZamianaKontrahentow_Delete_Komunikacja 
    ON KZK_KontrahenciZamianaKontrahentow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'KZK_KontrahenciZamianaKontrahentow', 
        KZK_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'KZK_KontrahenciZamianaKontrahentow' and URE_TabelaID = KZK_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'KZK' AND KMR_TabelaID = KZK_ID

END
";

            return dbStoredObject;
        }
    }
}
