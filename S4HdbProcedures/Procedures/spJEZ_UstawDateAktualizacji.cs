using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Records the day up to which a language's translations came from the central server (004
    /// DanePobraneKlasa.ObslugaNapisow: exec spJEZ_UstawDateAktualizacji @STA_ID, @OPR_ID, @Jezyk, @Data after the
    /// download; fnJEZ_DataAktualizacji reads it back).
    /// </summary>
    public class spJEZ_UstawDateAktualizacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spJEZ_UstawDateAktualizacji";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spJEZ_UstawDateAktualizacji]
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2),
    @Data smalldatetime
AS
BEGIN
    SET NOCOUNT ON

    UPDATE JEZ_Jezyki WITH (ROWLOCK)
    SET JEZ_DataAktualizacji = @Data
    WHERE JEZ_Skrot = @Jezyk

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
