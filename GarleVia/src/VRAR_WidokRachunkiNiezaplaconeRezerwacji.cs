/*
 * Builds a DBView holding the CREATE VIEW text for VRAR_WidokRachunkiNiezaplaconeRezerwacji and
 * returns it with no index attached. The view counts lines and sums DSL_Ilosc times
 * DSL_CenaSprzedazyBrutto per DSR_RZNID, over rows that pass its WHERE filter.
 */
using System.Windows;

namespace GarleVia
{
    public class VRAR_WidokRachunkiNiezaplaconeRezerwacji
    {
        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VRAR_WidokRachunkiNiezaplaconeRezerwacji";
            // The join drops lines with DSL_DataStorna set and rows without DSR_RZNID. Since AND
            // binds tighter than OR, a row qualifies if DSR_DataZamkniecia is NULL. It also
            // qualifies if no DKB row names its DSR_ID and either of the line's payment forms has
            // SAU_SATID 8 or 19. The DKB subquery is DISTINCT, so several DKB rows for one DSR_ID
            // do not multiply its lines.
            DBv._Text = @"
CREATE VIEW [dbo].[VRAR_WidokRachunkiNiezaplaconeRezerwacji]
  WITH SCHEMABINDING
AS
SELECT     dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID AS VRAR_RZNID, COUNT_BIG(*) AS VRAR_Ilosc, 
                      SUM(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto) AS VRAR_Wartosc
FROM         dbo.DSR_DokumentySprzedazyRachunki INNER JOIN
                      dbo.DSL_DokumentySprzedazyLinijki ON dbo.DSR_DokumentySprzedazyRachunki.DSR_ID = dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AND 
                      dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL AND dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID IS NOT NULL LEFT OUTER JOIN
                      dbo.FPL_FormyPlatnosci AS FPLA ON dbo.DSL_DokumentySprzedazyLinijki.DSL_FPLID1 = FPLA.FPL_ID LEFT OUTER JOIN
                      dbo.SAU_SposobyAutoryzacjiTransakcji AS SAUA ON SAUA.SAU_ID = FPLA.FPL_SAUID LEFT OUTER JOIN
                      dbo.FPL_FormyPlatnosci AS FPLB ON dbo.DSL_DokumentySprzedazyLinijki.DSL_FPLID2 = FPLB.FPL_ID LEFT OUTER JOIN
                      dbo.SAU_SposobyAutoryzacjiTransakcji AS SAUB ON SAUB.SAU_ID = FPLB.FPL_SAUID LEFT OUTER JOIN
                      (SELECT DISTINCT DKB_DSRID, 1 AS DKB_ID FROM dbo.DKB_DokumentyKasowoBankowe) AS DKB_DokumentyKasowoBankowe ON 
                      DKB_DokumentyKasowoBankowe.DKB_DSRID = dbo.DSR_DokumentySprzedazyRachunki.DSR_ID
WHERE     (dbo.DSR_DokumentySprzedazyRachunki.DSR_DataZamkniecia IS NULL) OR
                      (SAUA.SAU_SATID = 8) AND (DKB_DokumentyKasowoBankowe.DKB_ID IS NULL) OR
                      (SAUA.SAU_SATID = 19) AND (DKB_DokumentyKasowoBankowe.DKB_ID IS NULL) OR
                      (DKB_DokumentyKasowoBankowe.DKB_ID IS NULL) AND (SAUB.SAU_SATID = 8) OR
                      (DKB_DokumentyKasowoBankowe.DKB_ID IS NULL) AND (SAUB.SAU_SATID = 19)
GROUP BY dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID



";

            var DBIndex = new DBIndex();

            return DBv;
        }
    }
}
