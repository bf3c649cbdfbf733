/*
 * Supplies a grouped view that totals bill-line amounts per reservation id (DSR_RZNID). The inner
 * join keeps only lines that meet all three conditions. The line's bill has a non-null DSR_RZNID,
 * the line has no DSL_DataStorna, and the line's DSL_DLTID lies outside the range 4 to 7. Left
 * outer joins to the RZM, RUD, RGZ and RZL tables decide which totals a line counts toward. The
 * method only wraps the name and SQL text in a DBView, with no index.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VDSR_SumaRachunkowDlaRezerwacji
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();
            // The view name set here matches the one written in the SQL text.
            oView._Name = "VDSR_SumaRachunkowDlaRezerwacji";
            // Each line is worth ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2); for example, 3 ×
            // 1.333 = 3.999 gives 4.00. Advance bills count toward ZaliczkiWymagane and, once
            // DSR_DataZamkniecia is set, also toward ZaliczkiZaplacone. Lines that match a joined
            // table go into that table's total, with two joins to RZM for MG and MK. Przelane sums
            // non-advance lines that matched none of the joins. TerminZaplaty is the latest
            // DSR_CzasPrzygotowania among open advance bills, or '2000-01-01' when there are none.
            oView._Text = @"
CREATE VIEW [dbo].[VDSR_SumaRachunkowDlaRezerwacji]
AS
SELECT     dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID AS RZN_ID, SUM(CASE WHEN DSR_CzyZaliczka = 1 THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) 
                      ELSE 0 END) AS ZaliczkiWymagane, SUM(CASE WHEN DSR_CzyZaliczka = 1 AND DSR_DataZamkniecia IS NOT NULL 
                      THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS ZaliczkiZaplacone, SUM(CASE WHEN RZL_ID IS NOT NULL OR
                      MG.RZM_ID IS NOT NULL THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS RachunkiZaPobyt, SUM(CASE WHEN MK.RZM_ID IS NOT NULL 
                      THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS RachunkiZaOplateKlimat, SUM(CASE WHEN RUD_ID IS NOT NULL 
                      THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS RachunkiZaInneUslugi, SUM(CASE WHEN RGZ_ID IS NOT NULL 
                      THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS RachunkiZaZywienie, ISNULL(MAX(CASE WHEN DSR_CzyZaliczka = 1 AND 
                      DSR_DataZamkniecia IS NULL THEN DSR_CzasPrzygotowania ELSE NULL END), '2000-01-01') AS TerminZaplaty, SUM(CASE WHEN MK.RZM_ID IS NULL AND 
                      MG.RZM_ID IS NULL AND DSR_CZYZALICZKA = 0 AND RZL_ID IS NULL AND RUD_ID IS NULL AND RGZ_ID IS NULL 
                      THEN ROUND(DSL_Ilosc * DSL_CenaSprzedazyBrutto, 2) ELSE 0 END) AS Przelane
FROM         dbo.DSR_DokumentySprzedazyRachunki INNER JOIN
                      dbo.DSL_DokumentySprzedazyLinijki ON dbo.DSR_DokumentySprzedazyRachunki.DSR_ID = dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID AND 
                      dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID IS NOT NULL AND dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL AND 
                      (dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID < 4 OR
                      dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID > 7) LEFT OUTER JOIN
                      dbo.RZM_RezerwacjeMeldunki AS MG ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = MG.RZM_DSLID LEFT OUTER JOIN
                      dbo.RZM_RezerwacjeMeldunki AS MK ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ID = MK.RZM_DSLIDOplatyKlimatycznej LEFT OUTER JOIN
                      dbo.RUD_RezerwacjeUslugiDodatkowe ON dbo.RUD_RezerwacjeUslugiDodatkowe.RUD_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID LEFT OUTER JOIN
                      dbo.RGZ_RezerwacjeGoscieZywienie ON dbo.RGZ_RezerwacjeGoscieZywienie.RGZ_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID
					  LEFT OUTER JOIN dbo.RZL_RezerwacjeLinijki ON RZL_DSLID=DSL_ID
GROUP BY dbo.DSR_DokumentySprzedazyRachunki.DSR_RZNID
";
            DBIndex oIndex = new DBIndex();
            return oView;
        }
    }
}
