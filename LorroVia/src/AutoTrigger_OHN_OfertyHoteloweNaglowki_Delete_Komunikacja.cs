namespace LorroVia
{
    // 1 class per file
    public class AutoTrigger_OHN_OfertyHoteloweNaglowki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_OHN_OfertyHoteloweNaglowki_Delete_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;

    //the Text string is automatically generated from SQL. Do not edit manually.

    //~~~~~~Generator_Text~~~~~~
            o._Text =
@"CREATE TRIGGER AutoTrigger_OHN_OfertyHoteloweNaglowki_Delete_Komunikacja 
    ON dbo.OHN_OfertyHoteloweNaglowki AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'OHN_OfertyHoteloweNaglowki', 
        OHN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'OHN_OfertyHoteloweNaglowki' and URE_TabelaID = OHN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'OHN' AND KMR_TabelaID = OHN_ID

END
";
    //~~~~~~End_Generator_Text~~~~~~


            return o;
        }
    }
}
