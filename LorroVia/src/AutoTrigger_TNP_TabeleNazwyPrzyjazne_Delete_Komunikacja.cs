using TortaDor;

namespace LorroVia {

    /// <summary>
    /// Builds the AFTER DELETE trigger for TNP_TabeleNazwyPrzyjazne. It records each deleted ID in
    /// URE_UsunieteRekordy for sending, and removes its pending KMR_KomunikacjaRekordy entries.
    /// </summary>
    public class AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete_Komunikacja {

        public static DBStoredObject CreateStoredObject() {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Because the IF has no BEGIN/END, it guards only the INSERT; the KMR delete always
            // runs. Only deleted IDs not already in URE_UsunieteRekordy are inserted. KMR rows
            // are matched on the short name 'TNP', while URE rows use the full table name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_TNP_TabeleNazwyPrzyjazne_Delete_Komunikacja 
    ON TNP_TabeleNazwyPrzyjazne AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TNP_TabeleNazwyPrzyjazne', 
        TNP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'TNP_TabeleNazwyPrzyjazne' and URE_TabelaID = TNP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TNP' AND KMR_TabelaID = TNP_ID

END
";
            return obj;
        }
    }
}
