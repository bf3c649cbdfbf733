namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger po usunieciu rekordow w tabeli SSP_StanowiskaSprzedazy. Zapisuje usuniete rekordy w tabeli URE_UsunieteRekordy i usuwa powiazane rekordy z tabeli KMR_KomunikacjaRekordy
    /// </summary>
    public class AutoTrigger_SSP_StanowiskaSprzedazy_Delete_Komunikacja
    {
        /// <summary>
        /// Records deleted SSP rows in URE_UsunieteRekordy so the deletions can be sent on. Only
        /// deleted IDs not already in URE_UsunieteRekordy are inserted.
        /// </summary>
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_SSP_StanowiskaSprzedazy_Delete_Komunikacja 
    ON SSP_StanowiskaSprzedazy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'SSP_StanowiskaSprzedazy', 
        SSP_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SSP_StanowiskaSprzedazy' and URE_TabelaID = SSP_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'SSP' AND KMR_TabelaID = SSP_ID

END
";



        /// <summary>
        /// Wraps the trigger text so the schema installer can create it under this name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_SSP_StanowiskaSprzedazy_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = strSql;

            return obj;
        }

    }

}
