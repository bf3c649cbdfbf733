using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// Whether the program shows the warehouse management to an operator (004 DanePobraneKlasa.Pobierz and
    /// LogowanieOperatora after a sign-in: select dbo.fnLOK_CzyPokazywacGospodarkeMagazynowa(@OPR_ID), read as a bool):
    /// 1 when the operator is assigned (OXM_OprXMag) to a warehouse not blocked in a site that keeps its warehouse
    /// management itself, not in the centre (LOK_CzyGospodarkaMagazynowaWCentrali = 0).
    /// </summary>
    public class fnLOK_CzyPokazywacGospodarkeMagazynowa
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnLOK_CzyPokazywacGospodarkeMagazynowa";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnLOK_CzyPokazywacGospodarkeMagazynowa]
(
    @OPR_ID int
)
RETURNS bit
AS
BEGIN
    DECLARE @Wynik bit
    SET @Wynik = 0

    IF EXISTS (SELECT 1
               FROM OXM_OprXMag WITH (NOLOCK)
               INNER JOIN MAG_Magazyny WITH (NOLOCK) ON MAG_ID = OXM_MAGID
               INNER JOIN LOK_Lokale WITH (NOLOCK) ON LOK_ID = MAG_LOKID
               WHERE OXM_OPRID = @OPR_ID AND MAG_CzyZablokowany = 0 AND LOK_CzyGospodarkaMagazynowaWCentrali = 0)
        SET @Wynik = 1

    RETURN @Wynik
END
";

            return (dbObj);
        }
    }
}
