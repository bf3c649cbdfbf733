using TortaDor;

namespace LorroVia
{
    /********************************************************************************
    ** Przeznaczenie:	Skrypt tablicy ZMN_ZestawyModyfikacjeNazwy             
    ** Tabela:        dbo.ZMN_ZestawyModyfikacjeNazwy                                                 
    ********************************************************************************/
    public class AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete_Komunikacja
    {
        public static DBStoredObject CreateStoredObject()
        {
            // Builds the AFTER DELETE trigger that passes deletions from
            // ZMN_ZestawyModyfikacjeNazwy to the other sites.
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete_Komunikacja";
            obj._Typ = DBStoredObjectTypes.TR;
            // Only deleted IDs not already in URE_UsunieteRekordy are inserted. The KMR cleanup
            // is not under the IF and always runs. KMR matches on the prefix 'ZMN', while URE
            // uses the full table name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete_Komunikacja 
    ON ZMN_ZestawyModyfikacjeNazwy AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZMN_ZestawyModyfikacjeNazwy', 
        ZMN_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ZMN_ZestawyModyfikacjeNazwy' and URE_TabelaID = ZMN_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZMN' AND KMR_TabelaID = ZMN_ID

END
";
            return obj;
        }
    }
}
