using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Frees a lock the caller's session took with spBlokadaZaloz (032 Program when the KDS closes, SQLDostep
    /// SqlBlokady). Returns 0 when freed, -1 when this session does not hold it.
    /// </summary>
    public class spBlokadaZdejmij
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spBlokadaZdejmij";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spBlokadaZdejmij]
    @p_strZasob varchar(50)
AS
BEGIN
    SET NOCOUNT ON

    IF APPLOCK_MODE('public', @p_strZasob, 'Session') = 'NoLock'
        RETURN -1

    DECLARE @Wynik int
    EXEC @Wynik = sp_releaseapplock @Resource = @p_strZasob, @LockOwner = 'Session'

    RETURN @Wynik
END
";

            return (dbObj);
        }
    }
}
