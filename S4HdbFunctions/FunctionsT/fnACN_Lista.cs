using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The operator's price analyses from a period (004 ListaWyboruACN.Start: select * from dbo.fnACN_Lista(@OPR_ID,
    /// @DataOd, @DataDo) order by ACN_ID; reads ACN_ID and ACN_Opis): one row an analysis header made by the operator
    /// (ACN_OPRID) from @DataOd to before @DataDo, described by its time and its price list's name.
    /// </summary>
    public class fnACN_Lista
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnACN_Lista";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnACN_Lista]
(
    @OPR_ID int,
    @DataOd datetime,
    @DataDo datetime
)
RETURNS TABLE
AS
RETURN
(
    SELECT ACN_ID, CONVERT(nvarchar(16), ACN_Czas, 120) + N' ' + ISNULL(CEN_Nazwa, N'') AS ACN_Opis
    FROM ACN_AnalizaCenNaglowki WITH (NOLOCK)
    LEFT JOIN CEN_Cenniki WITH (NOLOCK) ON CEN_ID = ACN_CENID
    WHERE ACN_OPRID = @OPR_ID AND ACN_Czas >= @DataOd AND ACN_Czas < @DataDo
)
";

            return (dbObj);
        }
    }
}
