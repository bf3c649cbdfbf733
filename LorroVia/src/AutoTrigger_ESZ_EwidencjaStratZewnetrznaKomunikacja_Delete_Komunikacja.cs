using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AFTER DELETE trigger that queues deleted ESZ IDs in URE_UsunieteRekordy as unsent and drops
    /// their 'ESZ' rows from KMR_KomunikacjaRekordy. Only deleted IDs not already in
    /// URE_UsunieteRekordy are inserted.
    /// </summary>
    public class AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja 
    ON ESZ_EwidencjaStratZewnetrznaKomunikacja AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ESZ_EwidencjaStratZewnetrznaKomunikacja', 
        ESZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ESZ_EwidencjaStratZewnetrznaKomunikacja' and URE_TabelaID = ESZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ESZ' AND KMR_TabelaID = ESZ_ID

END
";

            return dbStoredObject;
        }
    }
}
