using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// AFTER DELETE trigger that queues deleted ESZ IDs in URE_UsunieteRekordy as unsent and drops
    /// their 'ESZ' rows from KMR_KomunikacjaRekordy. As in the FRB trigger, one already-recorded ID
    /// stops the insert for the whole batch, while the KMR delete always runs.
    /// </summary>
    public class AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = @"AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja";
            dbStoredObject._Typ = DBStoredObjectTypes.SqlTrigger;
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ESZ_EwidencjaStratZewnetrznaKomunikacja_Delete_Komunikacja 
    ON ESZ_EwidencjaStratZewnetrznaKomunikacja AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'ESZ_EwidencjaStratZewnetrznaKomunikacja' and URE_TabelaID = ESZ_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ESZ_EwidencjaStratZewnetrznaKomunikacja', 
        ESZ_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ESZ' AND KMR_TabelaID = ESZ_ID

END
";

            return dbStoredObject;
        }
    }
}
