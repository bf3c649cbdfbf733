/*
 * Builds the definition of an AFTER DELETE trigger on ZGR_ZgodyRODO as a DBStoredObject holding a
 * name, type TR and creation script, for the caller to create in the database. The trigger logs
 * each deleted ZGR_ID in URE_UsunieteRekordy with URE_CzyWyslane set to 0, then removes the
 * matching KMR_KomunikacjaRekordy rows.
 */
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_ZGR_ZgodyRODO_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbTrigger = new DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER script, so keep the two equal when
            // renaming.
            dbTrigger._Name = "AutoTrigger_ZGR_ZgodyRODO_Delete_Komunikacja";
            dbTrigger._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted.
            // Communication rows are matched by the prefix 'ZGR', not the full table name.
            dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_ZGR_ZgodyRODO_Delete_Komunikacja 
    ON ZGR_ZgodyRODO AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZGR_ZgodyRODO', 
        ZGR_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZGR_ZgodyRODO' and URE_TabelaID = ZGR_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZGR' AND KMR_TabelaID = ZGR_ID

END
";
            return dbTrigger;
        }
    }
}
