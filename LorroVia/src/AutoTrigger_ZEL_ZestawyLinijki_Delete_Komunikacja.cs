using TortaDor;

namespace LorroVia
{
    /********************************************************************************
    ** Przeznaczenie:	Skrypt tablicy ZEL_ZestawyLinijki             
    ** Tabela:        dbo.ZEL_ZestawyLinijki                                                 
    ********************************************************************************/
    public class AutoTrigger_ZEL_ZestawyLinijki_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger that records deleted ZEL_ZestawyLinijki rows for sending
        /// to the other sites.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZEL_ZestawyLinijki_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. Pending KMR
            // entries with the prefix 'ZEL' are always removed, so the sync does not send rows
            // that no longer exist.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZEL_ZestawyLinijki_Delete_Komunikacja 
    ON ZEL_ZestawyLinijki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZEL_ZestawyLinijki', 
        ZEL_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZEL_ZestawyLinijki' and URE_TabelaID = ZEL_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZEL' AND KMR_TabelaID = ZEL_ID

END
";
            return obj;
        }
    }
}
