/*
 * Builds a stored-object description holding the text of an AFTER DELETE trigger on
 * ARN_ArtykulyNazwy, which records each deleted ID in URE_UsunieteRekordy with URE_CzyWyslane 0
 * and removes the matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ARN_ArtykulyNazwy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            // Kept equal to the name given in the CREATE TRIGGER text below.
            SO._Name = "AutoTrigger_ARN_ArtykulyNazwy_Delete_Komunikacja";
            // In the text, IF EXISTS guards only the INSERT, while the KMR DELETE runs on every
            // firing. With no deleted rows, its join matches nothing.
            SO._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR entries are
            // matched on 'ARN' while URE uses the full table name.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ARN_ArtykulyNazwy_Delete_Komunikacja 
    ON ARN_ArtykulyNazwy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ARN_ArtykulyNazwy', 
        ARN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ARN_ArtykulyNazwy' and URE_TabelaID = ARN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ARN' AND KMR_TabelaID = ARN_ID

END
";
return SO;
}
}
}
