using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// One way of authorizing transactions (004 DanePobraneKlasa.Pobierz for a payment form with FPL_SAUID: select * from
    /// dbo.fnSAU_SposobyAutoryzacjiTransakcji(@SAU_ID); reads SAU_SATID, the authorization system): its SAU_ row.
    /// </summary>
    public class fnSAU_SposobyAutoryzacjiTransakcji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnSAU_SposobyAutoryzacjiTransakcji";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnSAU_SposobyAutoryzacjiTransakcji]
(
    @SAU_ID tinyint
)
RETURNS TABLE
AS
RETURN
(
    SELECT SAU_ID, SAU_Nazwa, SAU_SATID, SAU_Serwer, SAU_KatalogWymiany, SAU_Port, SAU_Baza, SAU_User, SAU_Haslo,
           SAU_DodatkoweParametry, SAU_CzyBlokowacWydrukZamowien, SAU_CzyBlokowacRozchod, SAU_CzyBlokowacLimit,
           SAU_CzyAutoryzowacPrzyWejsciuWZamkniecie, SAU_ZmianaFormyPlatnosci
    FROM SAU_SposobyAutoryzacjiTransakcji WITH (NOLOCK)
    WHERE SAU_ID = @SAU_ID
)
";

            return (dbObj);
        }
    }
}
