using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The background task that moves the sales summaries to the data store (004 DanePobraneKlasa.Pobierz, signed in
    /// as sa, while the data store is shown): a SQL Server Agent job of this database, once a day, running the
    /// transfer procedure spDataStoreZestawieniaSprzedazy. On a server without the Agent's job tables (msdb), or
    /// while the database has no transfer procedure, there is nothing to schedule and it returns 0; it adds no
    /// second job of the same name.
    /// </summary>
    public class spBackgroundTaskInstal
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spBackgroundTaskInstal";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spBackgroundTaskInstal]
AS
BEGIN
    SET NOCOUNT ON

    IF OBJECT_ID('msdb.dbo.sysjobs') IS NULL OR OBJECT_ID('dbo.spDataStoreZestawieniaSprzedazy') IS NULL
        RETURN 0

    DECLARE @Nazwa nvarchar(128)
    DECLARE @Komenda nvarchar(400)
    SET @Nazwa = N'S4H DataStore ' + DB_NAME()
    SET @Komenda = N'EXEC ' + QUOTENAME(DB_NAME()) + N'.dbo.spDataStoreZestawieniaSprzedazy'

    IF EXISTS (SELECT 1 FROM msdb.dbo.sysjobs WHERE name = @Nazwa)
        RETURN 0

    EXEC msdb.dbo.sp_add_job @job_name = @Nazwa
    EXEC msdb.dbo.sp_add_jobstep @job_name = @Nazwa, @step_name = N'DataStore', @subsystem = N'TSQL', @command = @Komenda
    EXEC msdb.dbo.sp_add_jobschedule @job_name = @Nazwa, @name = N'DataStore', @freq_type = 4, @freq_interval = 1, @active_start_time = 30000
    EXEC msdb.dbo.sp_add_jobserver @job_name = @Nazwa

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
