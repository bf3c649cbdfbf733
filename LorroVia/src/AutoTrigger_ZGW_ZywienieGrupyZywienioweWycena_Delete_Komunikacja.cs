using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the AFTER DELETE trigger for ZGW_ZywienieGrupyZywienioweWycena. It queues the
    /// deleted IDs in URE_UsunieteRekordy with CzyWyslane 0 so that branches learn of the deletion.
    /// </summary>
    public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = @"AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The IF NOT EXISTS covers only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. The KMR cleanup always runs, and it matches on
            // the short prefix 'ZGW', not the full table name.
            dbObj._Text = 
@"
CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Delete_Komunikacja 
    ON ZGW_ZywienieGrupyZywienioweWycena AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZGW_ZywienieGrupyZywienioweWycena', 
        ZGW_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZGW_ZywienieGrupyZywienioweWycena' and URE_TabelaID = ZGW_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZGW' AND KMR_TabelaID = ZGW_ID

END
";
            return dbObj;
        }
    }
}
