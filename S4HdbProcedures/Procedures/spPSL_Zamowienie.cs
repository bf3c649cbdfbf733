using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The order lines of a bill for one order spooler (026 PrintSpoolerOperacjeSQL.PobierzPSL with the
    /// semaphore PSLviaSP = 1: exec spPSL_Zamowienie @DSRID, @PSZID): the same rows as VPSL_Zamowienia gives
    /// for that bill and spooler, in the order of PSL_ID.
    /// </summary>
    public class spPSL_Zamowienie
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPSL_Zamowienie";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPSL_Zamowienie]
    @DSRID bigint,
    @PSZID tinyint
AS
BEGIN
    SET NOCOUNT ON

    SELECT *
    FROM VPSL_Zamowienia
    WHERE PSL_DSRID = @DSRID AND PSL_PSZID = @PSZID
    ORDER BY PSL_ID
END
";

            return (dbObj);
        }
    }
}
