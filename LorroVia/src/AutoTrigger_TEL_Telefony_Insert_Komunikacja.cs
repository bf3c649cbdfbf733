using System;using System.Collections.Generic;using System.Text

;namespace LorroVia{public class AutoTrigger_TEL_Telefony_Insert_Komunikacja{static public TortaDor.DBStoredObject CreateStoredObject(){var a=new TortaDor.DBStoredObject();a._Name="AutoTrigger_TEL_Telefony_Insert_Komunikacja";a._Typ=TortaDor.DBStoredObjectTypes.TR;a._Text=@"CREATE TRIGGER AutoTrigger_TEL_Telefony_Insert_Komunikacja 
    ON TEL_Telefony AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'TEL' AND KMR_TabelaID = TEL_ID

END
";return a;}}}
