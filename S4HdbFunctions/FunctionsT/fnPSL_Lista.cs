using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The bills with order lines waiting for the order print spooler (026 PrintSpooler,
    /// PrintSpoolerOperacjeSQL.PobierzPSLListe: select * from fnPSL_Lista(a, b) order by DSRID desc,
    /// PSZID desc): one row a bill and spooler (PSZ) with unprinted lines (PSL_Status 0). Lines to
    /// be printed later (PSL_DataCzasWydruku ahead) wait unless @CzyOpoznioneNatychmiast; hidden
    /// bills (DSR_CzyRachunekUkryty) are left out when @PomijajUkryte. The lines are ready, so
    /// CzyGenerowacZamowienie is 0; CzyBlad is the column the spooler marks a failed printout in.
    /// </summary>
    public class fnPSL_Lista
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnPSL_Lista";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnPSL_Lista]
(
    @CzyOpoznioneNatychmiast bit,
    @PomijajUkryte bit
)
RETURNS TABLE
AS
RETURN
(
    SELECT PSL_DSRID AS DSRID, PSL_PSZID AS PSZID, CAST(0 AS bit) AS CzyGenerowacZamowienie, CAST(0 AS bit) AS CzyBlad
    FROM PSL_PrintSpoolerLinijki WITH (NOLOCK)
    INNER JOIN DSR_DokumentySprzedazyRachunki WITH (NOLOCK) ON DSR_ID = PSL_DSRID
    WHERE PSL_Status = 0
      AND (@CzyOpoznioneNatychmiast = 1 OR PSL_DataCzasWydruku <= GETDATE())
      AND (@PomijajUkryte = 0 OR DSR_CzyRachunekUkryty = 0)
    GROUP BY PSL_DSRID, PSL_PSZID
)
";

            return (dbObj);
        }
    }
}
