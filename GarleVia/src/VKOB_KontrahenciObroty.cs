/*
 * Builds a DBView holding the CREATE VIEW text for VKOB_KontrahenciObroty and returns it with no
 * index attached. The view sums DSL_Ilosc times DSL_CenaSprzedazyBrutto and counts lines, grouped
 * by KONID and DSR_DataOtwarcia.
 */
using System.Windows;

namespace GarleVia
{
    public class VKOB_KontrahenciObroty
    {

        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VKOB_KontrahenciObroty";
            // Only lines without DSL_DataStorna and with a DSL_DLTID in the listed set are
            // counted, and only on rows with DSR_DataZamkniecia and DSR_KONID set. For example,
            // two such lines of 2 × 10.00 and 1 × 5.50 give Obroty 25.50 and Ilosc 2.
            DBv._Text = @"

CREATE VIEW [dbo].[VKOB_KontrahenciObroty]

AS
SELECT     ISNULL(dbo.DSR_DokumentySprzedazyRachunki.DSR_KONID, 0) AS KONID, 
                      SUM(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto) AS Obroty, COUNT_BIG(*) AS Ilosc, 
                      dbo.DSR_DokumentySprzedazyRachunki.DSR_DataOtwarcia AS Data
FROM         dbo.DSL_DokumentySprzedazyLinijki INNER JOIN
                      dbo.DSR_DokumentySprzedazyRachunki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID = dbo.DSR_DokumentySprzedazyRachunki.DSR_ID
WHERE     (dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL) AND (dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID IN (1, 2, 3, 8, 9, 10, 11, 12)) AND 
                      (dbo.DSR_DokumentySprzedazyRachunki.DSR_DataZamkniecia IS NOT NULL) AND (dbo.DSR_DokumentySprzedazyRachunki.DSR_KONID IS NOT NULL)
GROUP BY ISNULL(dbo.DSR_DokumentySprzedazyRachunki.DSR_KONID, 0), dbo.DSR_DokumentySprzedazyRachunki.DSR_DataOtwarcia
";

            var DBIndex = new DBIndex();

            return DBv;
        }
    }
}
