using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The languages of the translated texts (004 DanePobraneKlasa.ObslugaNapisow: select * from
    /// dbo.fnNAT_ListaJezykow(@STA_ID, @OPR_ID); reads JEZ, the two-letter code it names the language file by): the
    /// languages in JEZ_Jezyki. Station and operator are the caller's; the list is the same for all.
    /// </summary>
    public class fnNAT_ListaJezykow
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnNAT_ListaJezykow";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnNAT_ListaJezykow]
(
    @STA_ID int,
    @OPR_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT DISTINCT RTRIM(JEZ_Skrot) AS JEZ
    FROM JEZ_Jezyki WITH (NOLOCK)
)
";

            return (dbObj);
        }
    }
}
