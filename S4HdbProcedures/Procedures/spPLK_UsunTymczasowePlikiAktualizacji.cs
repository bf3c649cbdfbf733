using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Removes the files an unfinished update left in PLK_Pliki (kind 4, temporary update files):
    /// 011 InstallHelper runs it before it stores the files of a new update.
    /// </summary>
    public class spPLK_UsunTymczasowePlikiAktualizacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPLK_UsunTymczasowePlikiAktualizacji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPLK_UsunTymczasowePlikiAktualizacji]
AS
BEGIN
    SET NOCOUNT ON

    DELETE FROM PLK_Pliki WHERE PLK_PLRID = 4

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
