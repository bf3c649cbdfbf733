using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The points a bill takes off the customer's balance, as a negative number: select
    /// dbo.fnKOP_IloscPunktowDSR(@DSR_ID), as 031 RalvoLia asks how many ISAK points a bill used.
    /// Articles sold for points carry them in ART_PunktyMinus; cancelled lines don't count.
    /// </summary>
    public class fnKOP_IloscPunktowDSR
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnKOP_IloscPunktowDSR";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnKOP_IloscPunktowDSR]
(
    @DSR_ID bigint
)
RETURNS decimal(19,3)
AS
BEGIN
    DECLARE @Punkty decimal(19,3)

    SELECT @Punkty = -ISNULL(SUM(DSL_Ilosc * ISNULL(ART_PunktyMinus, 0)), 0)
    FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK)
        JOIN ART_Artykuly WITH (NOLOCK) ON ART_ID = DSL_ARTID
    WHERE DSL_DSRID = @DSR_ID AND DSL_DataStorna IS NULL

    RETURN ISNULL(@Punkty, 0)
END
";

            return (dbObj);
        }
    }
}
