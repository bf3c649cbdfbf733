using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The candidate translations of a language stored so far (004 DanePobraneKlasa.ObslugaNapisow: select * from
    /// dbo.fnNAK_ListaNapisow(@STA_ID, @OPR_ID, @Jezyk); x is the key it looks the language file's texts up by, y the
    /// translation it compares): one row a text (spNAK_Zapisz keeps one a language).
    /// </summary>
    public class fnNAK_ListaNapisow
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnNAK_ListaNapisow";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnNAK_ListaNapisow]
(
    @STA_ID int,
    @OPR_ID int,
    @Jezyk nchar(2)
)
RETURNS TABLE
AS
RETURN
(
    SELECT NAK_Oryginalny AS x, NAK_Tlumaczony AS y
    FROM NAK_NapisyKandydaci WITH (NOLOCK)
    WHERE NAK_Jezyk = @Jezyk
)
";

            return (dbObj);
        }
    }
}
