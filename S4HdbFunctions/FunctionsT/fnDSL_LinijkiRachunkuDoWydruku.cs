using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The lines of a bill as its printout shows them (026 PrintSpooler, WydrukRachunku through
    /// SqlKomendy.LinijkiRachunkuDoWydruku: select * from dbo.fnDSL_LinijkiRachunkuDoWydruku(@DSRID)):
    /// the lines not cancelled (DSL_DataStorna empty) with their goods, quantity, price, value and VAT
    /// symbol; RodzajLinijki is the line's item type (DSL_DLTID), which picks the template line.
    /// </summary>
    public class fnDSL_LinijkiRachunkuDoWydruku
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSL_LinijkiRachunkuDoWydruku";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSL_LinijkiRachunkuDoWydruku]
(
    @DSRID bigint
)
RETURNS TABLE
AS
RETURN
(
    SELECT DSL_ID, DSL_DSRID, DSL_NrPozycji, DSL_DLTID AS RodzajLinijki, ART_Nazwa, DSL_Ilosc, DSL_CenaSprzedazyBrutto,
        CAST(ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) AS decimal(18, 2)) AS DSL_Wartosc, DSL_VATSymbol, DSL_Opis
    FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK)
    INNER JOIN ART_Artykuly WITH (NOLOCK) ON ART_ID = DSL_ARTID
    WHERE DSL_DSRID = @DSRID AND DSL_DataStorna IS NULL
)
";

            return (dbObj);
        }
    }
}
