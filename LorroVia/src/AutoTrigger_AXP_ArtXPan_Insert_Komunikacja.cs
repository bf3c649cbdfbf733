/*
 * Builds the definition of an AFTER INSERT trigger on AXP_ArtXPan. The trigger deletes every
 * KMR_KomunikacjaRekordy row whose KMR_TabelaNazwa is the short 'AXP' and whose KMR_TabelaID
 * equals an inserted AXP_ID.
 */
namespace LorroVia
{
    public class AutoTrigger_AXP_ArtXPan_Insert_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_AXP_ArtXPan_Insert_Komunikacja";
            dBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            dBStoredObject._Text = @"CREATE TRIGGER AutoTrigger_AXP_ArtXPan_Insert_Komunikacja 
    ON AXP_ArtXPan AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'AXP' AND KMR_TabelaID = AXP_ID

END
";
            return dBStoredObject;
        }
    }
}
