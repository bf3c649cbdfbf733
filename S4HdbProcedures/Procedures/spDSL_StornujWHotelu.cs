using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The bill line of a reservation line voided when that reservation line is deleted (030 LorroVia
    /// TriggerRZLDeleteNietypowy: line, station, reservation, operator, reservation line, then three values
    /// passed 0 and not used). A reservation line with no bill line has nothing to void and succeeds.
    /// Returns as spDSL_Stornuj: 1, or -1 / -2 when the line can't be voided.
    /// </summary>
    public class spDSL_StornujWHotelu
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_StornujWHotelu";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_StornujWHotelu]
    @DSL_ID bigint,
    @STA_ID int,
    @RZN_ID bigint,
    @OPR_ID int,
    @RZL_ID bigint,
    @Parametr1 int = 0,
    @Parametr2 int = 0,
    @Parametr3 int = 0
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Wynik int

    IF @DSL_ID IS NULL
        RETURN 1

    EXEC @Wynik = spDSL_Stornuj @DSL_ID, @STA_ID, @OPR_ID

    RETURN @Wynik
END
";

            return (dbObj);
        }
    }
}
