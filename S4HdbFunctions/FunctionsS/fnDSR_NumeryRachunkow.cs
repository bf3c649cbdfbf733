using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The numbers of the bills listed by ID (comma-separated, '12,15'), joined with ', ' in the order of the IDs:
    /// select dbo.fnDSR_NumeryRachunkow(@Lista, @CzyNumerDzienny), as 035 ZalveTo asks for the invoice number
    /// it sends to ePoints. @CzyNumerDzienny = 1 gives the daily numbers (DSR_NrDzienny) instead of the bill
    /// numbers (DSR_NrRachunku). An empty text when none of the bills exists.
    /// </summary>
    public class fnDSR_NumeryRachunkow
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSR_NumeryRachunkow";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSR_NumeryRachunkow]
(
    @Lista nvarchar(4000),
    @CzyNumerDzienny bit
)
RETURNS nvarchar(4000)
AS
BEGIN
    DECLARE @Wynik nvarchar(4000)
    SET @Wynik = ''

    SELECT @Wynik = @Wynik + ', '
        + CAST(CASE WHEN @CzyNumerDzienny = 1 THEN DSR_NrDzienny ELSE DSR_NrRachunku END AS nvarchar(20))
    FROM DSR_DokumentySprzedazyRachunki
    WHERE ',' + REPLACE(@Lista, ' ', '') + ',' LIKE '%,' + CAST(DSR_ID AS nvarchar(20)) + ',%'
    ORDER BY DSR_ID

    -- Without the leading ', '.
    RETURN SUBSTRING(@Wynik, 3, 4000)
END
";

            return (dbObj);
        }
    }
}
