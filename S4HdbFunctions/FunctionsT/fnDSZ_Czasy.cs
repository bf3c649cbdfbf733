using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// Preparation times of the last bills for the dispatch station's average (032 FrmPOSKDS, Wydawka, through
    /// SqlKomendy.fnDSZ_Czasy): per bill (DSR) its first order time and the time its last line was ready
    /// (DSZ_PrzygotowanoOstatecznie), for bills ready within the last @Minuty minutes, the @Rachunki latest.
    /// The order time falls back to the line's and then to the bill's opening time.
    /// </summary>
    public class fnDSZ_Czasy
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSZ_Czasy";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSZ_Czasy]
(
    @STA_ID int,
    @Minuty int,
    @Rachunki int,
    @PSZNazwa nvarchar(50)
)
RETURNS TABLE
AS
RETURN
(
    SELECT TOP (@Rachunki) DSL.DSL_DSRID AS DSR,
        MIN(ISNULL(DSZ.DSZ_Zamowiono, ISNULL(DSL.DSL_DataZamowienia, DSR.DSR_DataOtwarcia))) AS CzasStart,
        MAX(DSZ.DSZ_PrzygotowanoOstatecznie) AS CzasStop
    FROM DSL_DokumentySprzedazyLinijki DSL
    JOIN DSR_DokumentySprzedazyRachunki DSR ON DSR.DSR_ID = DSL.DSL_DSRID
    JOIN DSZ_DokumentySprzedazyZamowienia DSZ ON DSZ.DSZ_ID = DSL.DSL_ID
    WHERE DSZ.DSZ_PrzygotowanoOstatecznie >= DATEADD(minute, -@Minuty, GETDATE())
      AND (@PSZNazwa = '' OR EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                WHERE PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID AND PSZ.PSZ_Nazwa = @PSZNazwa))
    GROUP BY DSL.DSL_DSRID
    ORDER BY MAX(DSZ.DSZ_PrzygotowanoOstatecznie) DESC
)
";

            return (dbObj);
        }
    }
}
