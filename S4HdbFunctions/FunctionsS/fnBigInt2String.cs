using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// A bigint as text: dbo.fnBigInt2String(@ID), as the 030 triggers put an ID into a ticket name
    /// ('BIL' + ID, Trigger_BIL_Bilety_InsertNietypowy), an error message or a log entry. NULL gives NULL.
    /// </summary>
    public class fnBigInt2String
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnBigInt2String";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnBigInt2String]
(
    @Liczba bigint
)
RETURNS varchar(20)
AS
BEGIN
    RETURN CONVERT(varchar(20), @Liczba)
END
";

            return (dbObj);
        }
    }
}
