using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The header of a bill as its printout shows it (026 PrintSpooler, WydrukRachunku through
    /// SqlKomendy.NaglowekRachunkuDoWydruku: select * from dbo.fnDSR_NaglowekRachunkuDoWydruku(@DSRID)):
    /// its number, document, opening time, waiter and the sum of its lines not cancelled.
    /// </summary>
    public class fnDSR_NaglowekRachunkuDoWydruku
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSR_NaglowekRachunkuDoWydruku";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSR_NaglowekRachunkuDoWydruku]
(
    @DSRID bigint
)
RETURNS TABLE
AS
RETURN
(
    SELECT DSR_ID, DSR_NrRachunku, DSN_PelnyNrDokumentu, DSR_DataOtwarcia, DSR_KONID, OPR_Imie, OPR_Nazwisko,
        (SELECT CAST(ISNULL(SUM(ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2)), 0) AS decimal(18, 2))
         FROM DSL_DokumentySprzedazyLinijki WITH (NOLOCK)
         WHERE DSL_DSRID = DSR_ID AND DSL_DataStorna IS NULL) AS DSR_DoZaplaty
    FROM DSR_DokumentySprzedazyRachunki WITH (NOLOCK)
    INNER JOIN DSN_DokumentySprzedazyNaglowki WITH (NOLOCK) ON DSN_ID = DSR_DSNID
    LEFT JOIN OPR_Operatorzy WITH (NOLOCK) ON OPR_ID = DSR_OPRID
    WHERE DSR_ID = @DSRID
)
";

            return (dbObj);
        }
    }
}
