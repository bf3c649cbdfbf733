using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The contractor (guest) assigned to a bill: select dbo.fnKON_KontrahentPrzypisanyDoRachunku(@DSR_ID),
    /// as 035 ZalveTo asks before it forwards the bill's points to ePoints.
    /// </summary>
    public class fnKON_KontrahentPrzypisanyDoRachunku
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKON_KontrahentPrzypisanyDoRachunku";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKON_KontrahentPrzypisanyDoRachunku]
(
    @DSR_ID bigint
)
RETURNS int
AS
BEGIN
    -- The bill's contractor (DSR_KONID); 0 when the bill has none or doesn't exist.
    DECLARE @KON_ID int
    SELECT @KON_ID = DSR_KONID
    FROM DSR_DokumentySprzedazyRachunki
    WHERE DSR_ID = @DSR_ID

    RETURN ISNULL(@KON_ID, 0)
END
";

            return (dbObj);
        }
    }
}
