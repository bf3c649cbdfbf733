using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Commits the update's files once all are stored (011 InstallHelper): each temporary file
    /// (kind 4) becomes an application file (kind 1), which the stations compare with theirs at start
    /// (fnPLK_PobierzSkrotyPlikow) and download (fnPLK_PobierzPlik). An application file of the same
    /// name is replaced; the others stay, as the update leaves out files that did not change.
    /// </summary>
    public class spPLK_ZatwierdzPlikiTymczasoweAktualizacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spPLK_ZatwierdzPlikiTymczasoweAktualizacji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spPLK_ZatwierdzPlikiTymczasoweAktualizacji]
AS
BEGIN
    SET NOCOUNT ON

    BEGIN TRAN

    DELETE FROM PLK_Pliki
    WHERE PLK_PLRID = 1
      AND PLK_Nazwa IN (SELECT t.PLK_Nazwa FROM PLK_Pliki t WHERE t.PLK_PLRID = 4)

    UPDATE PLK_Pliki WITH (ROWLOCK) SET PLK_PLRID = 1 WHERE PLK_PLRID = 4

    COMMIT TRAN

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
