using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The number of resources in use, which the licence check compares with the licensed limit:
    /// Trigger_ZAS_Zasoby_AfterUpdateL (insert into @T exec spZAS_IloscUzywanych @STA_ID, one int
    /// column) and 004 DanePobraneKlasa at program start.
    /// </summary>
    public class spZAS_IloscUzywanych
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spZAS_IloscUzywanych";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spZAS_IloscUzywanych]
    @STA_ID int = NULL
AS
BEGIN
    SET NOCOUNT ON

    -- A resource is in use while it is not blocked (ZAS_CzyZablokowany = 0): the trigger refuses
    -- adding or unblocking one while this count is above the limit, and asks to block the surplus.
    -- Inside the trigger the count includes the rows of the statement being checked.
    -- @STA_ID is the caller's station; ZAS_Zasoby has no station or site column, so the count
    -- covers the whole database.
    SELECT COUNT(*) AS Ilosc
    FROM ZAS_Zasoby
    WHERE ZAS_CzyZablokowany = 0

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
