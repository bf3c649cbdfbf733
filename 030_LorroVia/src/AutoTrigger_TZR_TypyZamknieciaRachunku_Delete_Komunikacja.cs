using TortaDor;

    namespace LorroVia
    {

        /// <summary>
        /// AFTER DELETE trigger on TZR_TypyZamknieciaRachunku. It adds deleted ids to
        /// URE_UsunieteRekordy as unsent and drops their 'TZR' rows from KMR_KomunikacjaRekordy.
        /// </summary>
        public class AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja";
                DBStoredObject._Typ = DBStoredObjectTypes.Trigger;
                // The IF guards only the INSERT and checks the batch as a whole: one id already in
                // URE suppresses inserts for all the others. The KMR delete runs unconditionally.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_TZR_TypyZamknieciaRachunku_Delete_Komunikacja 
    ON TZR_TypyZamknieciaRachunku AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'TZR_TypyZamknieciaRachunku' and URE_TabelaID = TZR_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'TZR_TypyZamknieciaRachunku', 
        TZR_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'TZR' AND KMR_TabelaID = TZR_ID

END
";
                return DBStoredObject;
            }
        }
    
}
