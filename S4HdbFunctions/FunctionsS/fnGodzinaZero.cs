using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The date with its time cut to midnight: dbo.fnGodzinaZero(VAT_DataOd), as
    /// Trigger_VAT_VAT_Update_Niestandardowy keeps a VAT rate's start date without an hour.
    /// </summary>
    public class fnGodzinaZero
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnGodzinaZero";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnGodzinaZero]
(
    @Data datetime
)
RETURNS datetime
AS
BEGIN
    RETURN CAST(CAST(@Data AS date) AS datetime)
END
";

            return (dbObj);
        }
    }
}
