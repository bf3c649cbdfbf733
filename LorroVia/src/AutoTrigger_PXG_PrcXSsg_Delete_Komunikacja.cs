namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Builds an AFTER DELETE trigger that records deleted PXG rows in URE_UsunieteRekordy for
    /// sending to other sites. It then drops their KMR entries so that no pending change is sent
    /// for a record that no longer exists.
    /// </summary>
    public class AutoTrigger_PXG_PrcXSsg_Delete_Komunikacja
    {
        #region Methods of Class
        /// <summary>
        /// Wytwórz obiekt składowany reprezentujący wyzwalacz
        /// </summary>
        /// <returns>wyzwalacz</returns>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject retVal = new DBStoredObject();

            retVal._Name = "AutoTrigger_PXG_PrcXSsg_Delete_Komunikacja";
            retVal._Typ = DBStoredObjectTypes.TR;
            // The NOT EXISTS covers only the INSERT. Only deleted IDs not already in
            // URE_UsunieteRekordy are inserted. The KMR delete runs in every case.
            retVal._Text = @"
CREATE TRIGGER AutoTrigger_PXG_PrcXSsg_Delete_Komunikacja 
    ON PXG_PrcXSsg AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'PXG_PrcXSsg', 
        PXG_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'PXG_PrcXSsg' and URE_TabelaID = PXG_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'PXG' AND KMR_TabelaID = PXG_ID

END
";
            return retVal;
        }

        #endregion Methods of Class
    }
} // LorroVia
