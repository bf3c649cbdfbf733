using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The KDS history (032 FrmRachunki through SqlKomendy.fnDSR_TinyKDSHistoria): one row per line in the
    /// order states @DLSOd..@DLSDo (ready and later) of the bills opened in the last 24 hours, with its bill's
    /// columns; FrmRachunki folds the rows into bills. @SSGNr = 0 takes every station group; the PSZ name
    /// narrows as in fnDSR_RachunkiDlaTinyKDSWnetrze. DSZ_PrzygotowanoOstatecznie is when the line was ready.
    /// </summary>
    public class fnDSR_TinyKDSHistoria
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSR_TinyKDSHistoria";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSR_TinyKDSHistoria]
(
    @STA_ID int,
    @OPR_ID int,
    @PSZNazwa nvarchar(50),
    @DLSOd tinyint,
    @DLSDo tinyint,
    @SSGNr int
)
RETURNS TABLE
AS
RETURN
(
    SELECT DSR.DSR_ID, DSR.DSR_NrRachunku, ISNULL(DSR.DSR_NrDzienny, 0) AS DSR_NrDzienny,
        ISNULL(DSR.DSR_NrNaWynos, 0) AS DSR_NrNaWynos, ISNULL(DSR.DSR_Opis, '') AS DSR_Opis,
        DSR.DSR_DataOtwarcia, ISNULL(DSR.DSR_OpisDostawy, '') AS AdresDostawy,
        OPR.OPR_Nazwisko + ' ' + OPR.OPR_Imie AS OPR_NazwiskoIImie, ISNULL(TOR.TOR_CzyZDostawa, 0) AS TOR_CzyZDostawa,
        DSL.DSL_ID, DSL.DSL_DSLIDPowiazana, DSL.DSL_DLTID, DSL.DSL_DLSID, DSL.DSL_NrPozycji,
        ISNULL(DSL.DSL_KolejnoscPodawania, 0) AS DSL_KolejnoscPodawania, DSL.DSL_NrGoscia,
        DSL.DSL_DataZamowienia, DSL.DSL_DataOperacji, DSL.DSL_DataPrzygotowania,
        DSL.DSL_Ilosc * DSL.DSL_CenaSprzedazyBrutto AS DSL_Wartosc, ART.ART_Nazwa,
        CAST(CAST(DSL.DSL_Ilosc AS float) AS nvarchar(20)) + ' x ' + ART.ART_Nazwa AS OpisPozycji,
        DSZ.DSZ_PrzygotowanoOstatecznie
    FROM DSL_DokumentySprzedazyLinijki DSL
    JOIN DSR_DokumentySprzedazyRachunki DSR ON DSR.DSR_ID = DSL.DSL_DSRID
    JOIN ART_Artykuly ART ON ART.ART_ID = DSL.DSL_ARTID
    JOIN OPR_Operatorzy OPR ON OPR.OPR_ID = DSR.DSR_OPRID
    LEFT JOIN SSG_StanowiskaSprzedazyGrupy SSG ON SSG.SSG_ID = DSR.DSR_SSGID
    LEFT JOIN TOR_TypyOtwarciaRachunku TOR ON TOR.TOR_ID = DSR.DSR_TORID
    LEFT JOIN DSZ_DokumentySprzedazyZamowienia DSZ ON DSZ.DSZ_ID = DSL.DSL_ID
    WHERE DSL.DSL_DLSID BETWEEN @DLSOd AND @DLSDo
      AND DSL.DSL_DataStorna IS NULL
      AND DSR.DSR_DataOtwarcia >= DATEADD(hour, -24, GETDATE())
      AND (@SSGNr = 0 OR SSG.SSG_Nr = @SSGNr)
      AND (@PSZNazwa = '' OR EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                WHERE PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID AND PSZ.PSZ_Nazwa = @PSZNazwa))
)
";

            return (dbObj);
        }
    }
}
