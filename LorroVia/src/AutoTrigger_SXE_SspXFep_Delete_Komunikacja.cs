using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny trigger, który nie ingeruje w żadne funkcje biznesowe.
    /// Stanowi zbiór podstawowych operacji przy aktualizowaniu danych 
    /// konkretnej tabeli: zmianie klucza głównego, weryfikacji powiązań z
    /// innymi tabelami, rozproszeniu informacji o zmianie aktualizacji
    /// danych na stanowiska położone odległe.
    /// </summary>
    public class AutoTrigger_SXE_SspXFep_Delete_Komunikacja
    {
        /// <summary>
        /// Builds an AFTER DELETE trigger on SXE_SspXFep that queues deleted IDs in
        /// URE_UsunieteRekordy with URE_CzyWyslane = 0 and clears their KMR rows under the prefix
        /// 'SXE'.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject thisSO = new DBStoredObject();
            thisSO._Name = "AutoTrigger_SXE_SspXFep_Delete_Komunikacja";
            thisSO._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. If none is
            // recorded, every row is inserted, including duplicates within the batch. The KMR
            // delete runs in every case.
            thisSO._Text = @"
CREATE TRIGGER AutoTrigger_SXE_SspXFep_Delete_Komunikacja 
    ON SXE_SspXFep AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SXE_SspXFep', 
        SXE_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SXE_SspXFep' and URE_TabelaID = SXE_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SXE' AND KMR_TabelaID = SXE_ID

END
";
            return thisSO;
        }
    }
}
