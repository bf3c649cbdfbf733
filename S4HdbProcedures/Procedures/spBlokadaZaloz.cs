using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Takes a named lock for the caller's session (032 Program: a KDS licence slot "1_KDS".."N_KDS";
    /// SQLDostep SqlBlokady: "key_type"). The lock is an application lock owned by the session: it holds
    /// until spBlokadaZdejmij or the session's end, so a program that ends frees what it held. Returns 0 or 1
    /// when taken (1 after a wait), below 0 when another session holds it (no wait).
    /// </summary>
    public class spBlokadaZaloz
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spBlokadaZaloz";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spBlokadaZaloz]
    @p_strZasob varchar(50)
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Wynik int
    EXEC @Wynik = sp_getapplock @Resource = @p_strZasob, @LockMode = 'Exclusive', @LockOwner = 'Session', @LockTimeout = 0

    RETURN @Wynik
END
";

            return (dbObj);
        }
    }
}
