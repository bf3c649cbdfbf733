using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A bill line voided (030 LorroVia: the ROT_RozmowyTelefoniczne update trigger, when a charged call
    /// becomes a service call): the line gets its void date and the voiding operator. A line voided already
    /// stays as it is. Returns 1; -1 for an unknown line, -2 for a line of a closed bill.
    /// </summary>
    public class spDSL_Stornuj
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDSL_Stornuj";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDSL_Stornuj]
    @DSL_ID bigint,
    @STA_ID int,
    @OPR_ID int
AS
BEGIN
    SET NOCOUNT ON

    IF NOT EXISTS (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK) WHERE DSL_ID = @DSL_ID)
        RETURN -1

    IF EXISTS (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK) WHERE DSL_ID = @DSL_ID AND DSL_DataStorna IS NOT NULL)
        RETURN 1

    IF EXISTS (SELECT DSL_ID FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK)
               JOIN DSR_DokumentySprzedazyRachunki WITH (NOLOCK) ON DSR_ID = DSL_DSRID
               WHERE DSL_ID = @DSL_ID AND DSR_DataZamkniecia IS NOT NULL)
        RETURN -2

    UPDATE DSL_DokumentySprzedazyLinijki WITH (ROWLOCK)
    SET DSL_DataStorna = GETDATE(), DSL_OPRIDStornujacego = NULLIF(@OPR_ID, 0), DSL_CzyWyslane = 0
    WHERE DSL_ID = @DSL_ID

    RETURN 1
END
";

            return (dbObj);
        }
    }
}
