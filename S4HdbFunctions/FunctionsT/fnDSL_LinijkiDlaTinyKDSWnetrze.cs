/*
 * Builds the database object that defines the inline SQL function behind a KDS station's line
 * list. The function returns every line of a bill in the state range once one of that bill's lines
 * passes the same test fnDSR_RachunkiDlaTinyKDSWnetrze uses, so this line set matches that bill
 * list.
 */
using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The lines a KDS station shows (032 SqlKomendy.fnDSL_LinijkiDlaKDS): every line in the order states
    /// @DLSOd..@DLSDo of the bills fnDSR_RachunkiDlaTinyKDSWnetrze lists, voided ones and components too (the
    /// screens filter them), with the article, units, state, ordering operator and PSZ_Wybrany: 1 when the
    /// line belongs to the station's PSZ (always, with an empty name). ts is the order time, by which the
    /// customer display sorts.
    /// </summary>
    public class fnDSL_LinijkiDlaTinyKDSWnetrze
    {
        /// <summary>
        /// Each call builds a new object holding the function's name, kind and full SQL text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnDSL_LinijkiDlaTinyKDSWnetrze";

            // IF fits the text below: RETURNS TABLE with a single RETURN (SELECT ...).
            dbObj._Typ = DBStoredObjectTypes.IF;

            // Example with @DLSOd 1 and @DLSDo 3: a bill with a voided line in state 2 and a line
            // in state 3 with quantity 2 returns both lines. A bill whose only in-range line is
            // voided returns none. PSZ_Wybrany repeats the PSZ test per line, without the void and
            // quantity conditions. Inner joins drop lines with no article, state or operator row.
            // DSL_Wartosc is not rounded. @STA_ID and @OPR_ID do not narrow the rows.
            dbObj._Text = @"CREATE FUNCTION [dbo].[fnDSL_LinijkiDlaTinyKDSWnetrze]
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
    SELECT DSL.DSL_ID, DSL.DSL_DSRID, DSL.DSL_DSLIDPowiazana, DSL.DSL_NrPozycji, DSL.DSL_DLTID,
        DSL.DSL_DLSID, DLS.DLS_Skrot, DLS.DLS_StanZamowienia, ISNULL(DSL.DSL_KolejnoscPodawania, 0) AS DSL_KolejnoscPodawania,
        DSL.DSL_NrGoscia, DSL.DSL_Ilosc, DSL.DSL_Zawartosc, JMS.JEM_Nazwa AS JMS, JMZ.JEM_Nazwa AS JMZ,
        ART.ART_Nazwa, DSL.DSL_CenaSprzedazyBrutto, DSL.DSL_Ilosc * DSL.DSL_CenaSprzedazyBrutto AS DSL_Wartosc,
        DSL.DSL_InformacjeDoKuchni, CASE WHEN DSL.DSL_InformacjeDoKuchni IS NULL THEN 0 ELSE 1 END AS JestInfo,
        DSL.DSL_DataStorna, DSL.DSL_DataOperacji, DSL.DSL_DataZamowienia, DSL.DSL_DataPrzygotowania,
        DSL.DSL_OPRID, OPR.OPR_Imie, OPR.OPR_Nazwisko, SSG.SSG_Nr,
        ISNULL(DSL.DSL_DataZamowienia, DSL.DSL_DataOperacji) AS ts,
        CAST(CASE WHEN @PSZNazwa = '' OR EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                WHERE PXS.PXS_SSPID = DSL.DSL_SSPID AND AXK.AXK_ARTID = DSL.DSL_ARTID AND PSZ.PSZ_Nazwa = @PSZNazwa)
                  THEN 1 ELSE 0 END AS bit) AS PSZ_Wybrany
    FROM DSL_DokumentySprzedazyLinijki DSL
    JOIN DSR_DokumentySprzedazyRachunki DSR ON DSR.DSR_ID = DSL.DSL_DSRID
    JOIN ART_Artykuly ART ON ART.ART_ID = DSL.DSL_ARTID
    JOIN DLS_DokumentySprzedazyLinijkiStanyZamowienia DLS ON DLS.DLS_ID = DSL.DSL_DLSID
    JOIN OPR_Operatorzy OPR ON OPR.OPR_ID = DSL.DSL_OPRID
    LEFT JOIN JEM_JednostkiMiary JMS ON JMS.JEM_ID = DSL.DSL_JEMIDSprzedazy
    LEFT JOIN JEM_JednostkiMiary JMZ ON JMZ.JEM_ID = ART.ART_JEMIDZawartosci
    LEFT JOIN SSG_StanowiskaSprzedazyGrupy SSG ON SSG.SSG_ID = DSR.DSR_SSGID
    WHERE DSL.DSL_DLSID BETWEEN @DLSOd AND @DLSDo
      AND EXISTS (SELECT 1 FROM DSL_DokumentySprzedazyLinijki DSL2
                  WHERE DSL2.DSL_DSRID = DSL.DSL_DSRID
                    AND DSL2.DSL_DLSID BETWEEN @DLSOd AND @DLSDo
                    AND DSL2.DSL_DataStorna IS NULL AND DSL2.DSL_Ilosc <> 0
                    AND (@PSZNazwa = '' OR EXISTS (SELECT 1 FROM PXS_PszXSsp PXS
                JOIN PSZ_PrintSpoolerZamowienia PSZ ON PSZ.PSZ_ID = PXS.PXS_PSZID
                JOIN AXK_ArtXKat AXK ON AXK.AXK_KATID = PXS.PXS_KATID
                WHERE PXS.PXS_SSPID = DSL2.DSL_SSPID AND AXK.AXK_ARTID = DSL2.DSL_ARTID AND PSZ.PSZ_Nazwa = @PSZNazwa)))
)
";

            // The SQL is not run here; the object only carries its text.
            return (dbObj);
        }
    }
}
