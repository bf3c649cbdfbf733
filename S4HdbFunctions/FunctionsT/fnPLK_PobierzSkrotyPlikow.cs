using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The application files stored in the database (PLK_Pliki kind 1) with their checksums and
    /// versions, without their contents: 024 Podstawa compares them with the files of the station at
    /// start, 011 InstallHelper leaves out of an update the files whose checksum they already hold
    /// (select * from dbo.fnPLK_PobierzSkrotyPlikow()).
    /// </summary>
    public class fnPLK_PobierzSkrotyPlikow
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnPLK_PobierzSkrotyPlikow";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnPLK_PobierzSkrotyPlikow]
(
)
RETURNS TABLE
AS
RETURN
(
    SELECT PLK_ID, PLK_Nazwa, PLK_Hash, PLK_Wersja
    FROM PLK_Pliki
    WHERE PLK_PLRID = 1
)
";

            return (dbObj);
        }
    }
}
