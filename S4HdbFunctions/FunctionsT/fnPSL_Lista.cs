using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The bills with order lines waiting for the order print spooler (026 PrintSpooler,
    /// PrintSpoolerOperacjeSQL.PobierzPSLListe: select * from fnPSL_Lista(a, b) order by DSRID desc,
    /// PSZID desc): one row a bill and spooler (PSZ) with unprinted lines (PSL_Status 0). Lines to
    /// be printed later (PSL_DataCzasWydruku ahead) wait unless @CzyOpoznioneNatychmiast; hidden
    /// bills (DSR_CzyRachunekUkryty) are left out when @PomijajUkryte. The lines are ready, so
    /// CzyGenerowacZamowienie is 0; CzyBlad is the column the spooler marks a failed printout in. A bill
    /// with lines not yet on an order (as spPSL_Generuj takes them) that a spooler not blocked takes
    /// comes once more with PSZID 0 and CzyGenerowacZamowienie 1 (so the spooler generates its lines
    /// first), when its order time (DSR_CzasZamowienia) has come or delayed orders go at once.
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
    UNION ALL
    SELECT DSL_DSRID AS DSRID, CAST(0 AS tinyint) AS PSZID, CAST(1 AS bit) AS CzyGenerowacZamowienie, CAST(0 AS bit) AS CzyBlad
    FROM DSL_DokumentySprzedazyLinijki DSL WITH (NOLOCK)
    INNER JOIN DSR_DokumentySprzedazyRachunki WITH (NOLOCK) ON DSR_ID = DSL_DSRID
    WHERE DSL_CzyZawieszenie = 0
      AND ((DSL_DataStorna IS NULL AND ISNULL(DSL_IloscWydrukowanaNaZamowieniu, 0) <> DSL_Ilosc)
        OR (DSL_DataStorna IS NOT NULL AND ISNULL(DSL_IloscWydrukowanaNaZamowieniu, 0) <> 0))
      AND (@CzyOpoznioneNatychmiast = 1 OR ISNULL(DSR_CzasZamowienia, GETDATE()) <= GETDATE())
      AND (@PomijajUkryte = 0 OR DSR_CzyRachunekUkryty = 0)
      AND EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                  JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                  JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                  WHERE PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID AND PSZ.PSZ_CzyZablokowany = 0)
    GROUP BY DSL_DSRID
)
";

            return (dbObj);
        }
    }
}
