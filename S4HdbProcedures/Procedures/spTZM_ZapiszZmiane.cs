using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Records that a table changed: exec dbo.spTZM_ZapiszZmiane 'ZAS_Zasoby', as the triggers of 030
    /// call it once per statement with the table's name.
    /// </summary>
    public class spTZM_ZapiszZmiane
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spTZM_ZapiszZmiane";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spTZM_ZapiszZmiane]
    @NazwaTabeli varchar(100)
AS
BEGIN
    SET NOCOUNT ON

    -- TZM_TabeleZmiany keeps one row per table (its name is the key): the time of the table's
    -- last change and the computer it came from. The row is written on the table's first change.
    UPDATE TZM_TabeleZmiany WITH (ROWLOCK)
    SET TZM_DataZmiany = GETDATE(),
        TZM_NazwaKomputera = HOST_NAME()
    WHERE TZM_NazwaTabeli = @NazwaTabeli

    IF @@ROWCOUNT = 0
        INSERT INTO TZM_TabeleZmiany WITH (ROWLOCK) (TZM_NazwaTabeli, TZM_DataZmiany, TZM_NazwaKomputera)
        VALUES (@NazwaTabeli, GETDATE(), HOST_NAME())

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
