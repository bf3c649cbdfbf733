using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// One application file (PLK_Pliki kind 1) by its name, with its contents (PLK_Tresc): 024
    /// Podstawa downloads through it the files that differ from the station's
    /// (select * from fnPLK_PobierzPlik('name')).
    /// </summary>
    public class fnPLK_PobierzPlik
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnPLK_PobierzPlik";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnPLK_PobierzPlik]
(
    @PLK_Nazwa nvarchar(255)
)
RETURNS TABLE
AS
RETURN
(
    SELECT PLK_ID, PLK_Nazwa, PLK_Tresc, PLK_Hash, PLK_Wersja
    FROM PLK_Pliki
    WHERE PLK_PLRID = 1 AND PLK_Nazwa = @PLK_Nazwa
)
";

            return (dbObj);
        }
    }
}
