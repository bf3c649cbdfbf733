using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// Details of one line for the information panel of 032 FrmPOSKDSRachunek (SqlKomendy.PobierzSzczegolyLinijki):
    /// the kitchen note, the article's description as its recipe and the article's large picture (OBR_ID).
    /// </summary>
    public class fnDSL_SzczegolyLinijki
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSL_SzczegolyLinijki";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSL_SzczegolyLinijki]
(
    @DSL_ID bigint,
    @STA_ID int
)
RETURNS TABLE
AS
RETURN
(
    SELECT DSL.DSL_ID, ART.ART_Nazwa, ART.ART_Opis AS Receptura, ART.ART_OBRIDDuzy AS OBR_ID,
        DSL.DSL_InformacjeDoKuchni
    FROM DSL_DokumentySprzedazyLinijki DSL
    JOIN ART_Artykuly ART ON ART.ART_ID = DSL.DSL_ARTID
    WHERE DSL.DSL_ID = @DSL_ID
)
";

            return (dbObj);
        }
    }
}
