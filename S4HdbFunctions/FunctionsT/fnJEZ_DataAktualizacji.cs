using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The day a language's translations were last brought from the central server (004
    /// DanePobraneKlasa.ObslugaNapisow: select * from dbo.fnJEZ_DataAktualizacji(@STA_ID, @OPR_ID, @Jezyk); reads
    /// JEZ_DataAktualizacji of its one row and asks the centre for texts newer than it): the language's JEZ_Jezyki row.
    /// </summary>
    public class fnJEZ_DataAktualizacji
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnJEZ_DataAktualizacji";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnJEZ_DataAktualizacji]
(
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2)
)
RETURNS TABLE
AS
RETURN
(
    SELECT TOP 1 JEZ_DataAktualizacji
    FROM JEZ_Jezyki WITH (NOLOCK)
    WHERE JEZ_Skrot = @Jezyk
    ORDER BY JEZ_ID
)
";

            return (dbObj);
        }
    }
}
