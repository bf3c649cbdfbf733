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
            obj._Typ = DBStoredObjectTypes.Trigger;
            // The NOT EXISTS test covers the whole DELETED set. If any deleted ID is already in
            // URE_UsunieteRekordy, no row from that statement is recorded. The KMR cleanup is not
            // under the IF and always runs. KMR matches on the prefix 'ZMN', while URE uses the
            // full table name.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZMN_ZestawyModyfikacjeNazwy_Delete_Komunikacja 
    ON ZMN_ZestawyModyfikacjeNazwy AFTER DELETE 
AS
BEGIN

IF NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) JOIN DELETED on URE_TabelaNazwa = 'ZMN_ZestawyModyfikacjeNazwy' and URE_TabelaID = ZMN_ID)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ZMN_ZestawyModyfikacjeNazwy', 
        ZMN_ID, 
        0 
    FROM Deleted 

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ZMN' AND KMR_TabelaID = ZMN_ID

END
";
            return obj;
        }
    }
}
