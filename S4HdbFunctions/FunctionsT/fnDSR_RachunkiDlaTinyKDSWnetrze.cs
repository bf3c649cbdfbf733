using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The bills a KDS station shows (032 SqlKomendy.fnDSR_RachunkiDlaKDS: FrmPOSKDS, FrmPrzywolywacz's
    /// details): bills with at least one line in the order states @DLSOd..@DLSDo that is not voided and has
    /// a quantity. With a PSZ name (KDSPSZNazwa) only lines that PSZ prints count: the article's category
    /// (AXK) is printed by that PSZ for the line's point of sale (PXS); an empty name takes every line.
    /// @STA_ID and @OPR_ID are the caller's station and operator; they do not narrow the list. The caller
    /// filters by SSG_Nr and sorts by the opening or order times.
    /// </summary>
    public class fnDSR_RachunkiDlaTinyKDSWnetrze
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSR_RachunkiDlaTinyKDSWnetrze";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSR_RachunkiDlaTinyKDSWnetrze]
(
    @STA_ID int,
    @OPR_ID int,
    @PSZNazwa nvarchar(50),
    @DLSOd tinyint,
    @DLSDo tinyint
)
RETURNS TABLE
AS
RETURN
(
    SELECT DSR.DSR_ID, DSR.DSR_NrRachunku, ISNULL(DSR.DSR_NrDzienny, 0) AS DSR_NrDzienny,
        ISNULL(DSR.DSR_NrNaWynos, 0) AS DSR_NrNaWynos, ISNULL(DSR.DSR_Opis, '') AS DSR_Opis,
        DSR.DSR_DataOtwarcia, DSR.DSR_CzasZamowienia, DSR.DSR_CzasPrzygotowania, DSR.DSR_CzasDostarczenia,
        DSR.DSR_Telefon, DSR.DSR_OPRID, OPR.OPR_Nazwisko + ' ' + OPR.OPR_Imie AS OPR_NazwiskoIImie,
        SSG.SSG_Nr, ISNULL(TOR.TOR_CzyNaWynos, 0) AS TOR_CzyNaWynos,
        ISNULL(TOR.TOR_CzyWymagaWskazaniaStolika, 0) AS TOR_CzyNaStolik,
        ISNULL(TOR.TOR_CzyZDostawa, 0) AS TOR_CzyZDostawa, ISNULL(STO.STO_Skrot, '') AS STO_Skrot
    FROM DSR_DokumentySprzedazyRachunki DSR
    JOIN OPR_Operatorzy OPR ON OPR.OPR_ID = DSR.DSR_OPRID
    LEFT JOIN SSG_StanowiskaSprzedazyGrupy SSG ON SSG.SSG_ID = DSR.DSR_SSGID
    LEFT JOIN TOR_TypyOtwarciaRachunku TOR ON TOR.TOR_ID = DSR.DSR_TORID
    LEFT JOIN STO_Stoliki STO ON STO.STO_ID = DSR.DSR_STOID
    WHERE EXISTS (SELECT 1 FROM DSL_DokumentySprzedazyLinijki DSL
                  WHERE DSL.DSL_DSRID = DSR.DSR_ID
                    AND DSL.DSL_DLSID BETWEEN @DLSOd AND @DLSDo
                    AND DSL.DSL_DataStorna IS NULL AND DSL.DSL_Ilosc <> 0
                    AND (@PSZNazwa = '' OR EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                WHERE PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID AND PSZ.PSZ_Nazwa = @PSZNazwa)))
)
";

            return (dbObj);
        }
    }
}
