using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// An EAN-13 code for a number given as text: dbo.fnEANGenerujDlaBase(LTRIM(STR(@ID))), as
    /// Trigger_BIL_Bilety_InsertNietypowy gives a ticket without a code one made from its ID. The code is
    /// '2' (in-store numbers, as Narzedzia.EAN8 starts its codes), the number padded with zeros to 11 digits
    /// and the check digit (weights 1 and 3 from the left).
    /// </summary>
    public class fnEANGenerujDlaBase
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnEANGenerujDlaBase";

            dbObj._Typ = DBStoredObjectTypes.FN;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnEANGenerujDlaBase]
(
    @Baza varchar(50)
)
RETURNS varchar(13)
AS
BEGIN
    DECLARE @Kod varchar(12), @Suma int, @i int

    SET @Kod = '2' + RIGHT(REPLICATE('0', 11) + LTRIM(RTRIM(@Baza)), 11)
    SET @Suma = 0
    SET @i = 1
    WHILE @i <= 12
    BEGIN
        SET @Suma = @Suma + CAST(SUBSTRING(@Kod, @i, 1) AS int) * CASE WHEN @i % 2 = 0 THEN 3 ELSE 1 END
        SET @i = @i + 1
    END

    RETURN @Kod + CAST((10 - @Suma % 10) % 10 AS varchar(1))
END
";

            return (dbObj);
        }
    }
}
