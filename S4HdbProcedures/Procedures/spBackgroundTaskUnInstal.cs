using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Removes the data store background task of spBackgroundTaskInstal (004 DanePobraneKlasa.Pobierz, signed in as
    /// sa, once the data store is hidden): the SQL Server Agent job of this database, when there is one.
    /// </summary>
    public class spBackgroundTaskUnInstal
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spBackgroundTaskUnInstal";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spBackgroundTaskUnInstal]
AS
BEGIN
    SET NOCOUNT ON

    IF OBJECT_ID('msdb.dbo.sysjobs') IS NULL
        RETURN 0

    DECLARE @Nazwa nvarchar(128)
    SET @Nazwa = N'S4H DataStore ' + DB_NAME()

    IF EXISTS (SELECT 1 FROM msdb.dbo.sysjobs WHERE name = @Nazwa)
        EXEC msdb.dbo.sp_delete_job @job_name = @Nazwa

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
