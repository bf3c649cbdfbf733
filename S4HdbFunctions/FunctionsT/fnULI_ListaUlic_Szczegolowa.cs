using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The streets with their areas and cities (SQLDostep SqlKomendy.fnULI_ListaUlic_Szczegolowa: select * from
    /// dbo.fnULI_ListaUlic_Szczegolowa() order by ULI_ID; 004 POBRANE tracks its changes by ULI_Ulice, OBS_Obszary and
    /// MIA_Miasta): one row a street.
    /// </summary>
    public class fnULI_ListaUlic_Szczegolowa
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnULI_ListaUlic_Szczegolowa";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnULI_ListaUlic_Szczegolowa]
(
)
RETURNS TABLE
AS
RETURN
(
    SELECT ULI_ID, ULI_Skrot, ULI_Nazwa, ULI_OBSID, ULI_Uwagi, ULI_Opis,
           OBS_Skrot, OBS_Nazwa, OBS_MIAID, MIA_Skrot, MIA_Nazwa, MIA_Kod
    FROM ULI_Ulice WITH (NOLOCK)
    LEFT JOIN OBS_Obszary WITH (NOLOCK) ON OBS_ID = ULI_OBSID
    LEFT JOIN MIA_Miasta WITH (NOLOCK) ON MIA_ID = OBS_MIAID
)
";

            return (dbObj);
        }
    }
}
