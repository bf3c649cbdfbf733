namespace LorroVia
{
    using TortaDor;
    
    public class AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete_Komunikacja
    {
        /// <summary>
        /// Builds the AFTER DELETE trigger for UDM. Only deleted IDs not already in
        /// URE_UsunieteRekordy are inserted. The KMR cleanup matches the short name 'UDM' and runs
        /// whatever that test returns.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete_Komunikacja";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            obj._Text = @"
CREATE TRIGGER AutoTrigger_UDM_UslugiDodatkoweMiedzynarodoweOpisy_Delete_Komunikacja 
    ON UDM_UslugiDodatkoweMiedzynarodoweOpisy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'UDM_UslugiDodatkoweMiedzynarodoweOpisy', 
        UDM_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'UDM_UslugiDodatkoweMiedzynarodoweOpisy' and URE_TabelaID = UDM_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'UDM' AND KMR_TabelaID = UDM_ID

END
";
            return obj;
        }
    }
}
