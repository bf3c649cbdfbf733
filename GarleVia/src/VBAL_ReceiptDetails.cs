/*
 * Defines VBAL_ReceiptDetails as raw CREATE VIEW text that yields one row per sales line. Each row
 * carries the LOK_Lokale code, the receipt and line ids, the article number and code, the sales
 * unit, the quantity, the VAT percent and the position. The LOK row is reached through the
 * receipt's SSP stand and its SSG group. The purchase cost comes from VKOS_KosztSprzedazy when a
 * matching row exists, and no index is attached.
 */
using TortaDor;

namespace GarleVia
{
public class VBAL_ReceiptDetails
{
    public static DBView CreateView()
    {
        DBView view = new DBView();
        view._Name = "VBAL_ReceiptDetails";
        // Gross is quantity times gross price rounded to 2 places, and tax is gross minus the
        // rounded net. For example, qty 2 at 12.30 with VAT 23 gives 24.60 gross,
        // ROUND(2460/123,2) = 20.00 net and 4.60 tax. Lines with DSL_DataStorna set, or with
        // DSL_DLTID in the excluded list, are dropped by the inner join. A missing cost row gives
        // 0 through ISNULL, and exciseAmount is the constant 0.
        view._Text = @"CREATE VIEW dbo.VBAL_ReceiptDetails
AS
SELECT        dbo.LOK_Lokale.LOK_Skrot AS objectCode, dbo.DSR_DokumentySprzedazyRachunki.DSR_ID AS receiptId, dbo.DSL_DokumentySprzedazyLinijki.DSL_ID AS detailId, dbo.ART_Artykuly.ART_Nr AS itemIdOryginal, 
                         dbo.ART_Artykuly.ART_Skrot AS itemIdMelrevan, dbo.JEM_JednostkiMiary.JEM_Nazwa AS unit, dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc AS qty, dbo.DSL_DokumentySprzedazyLinijki.DSL_VATProcent AS taxPercent, 
                         dbo.DSL_DokumentySprzedazyLinijki.DSL_NrPozycji AS rowNumber, ROUND(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto, 2) AS salesGrossAmount, 
                         ROUND(dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto, 2) 
                         - ROUND((dbo.DSL_DokumentySprzedazyLinijki.DSL_Ilosc * dbo.DSL_DokumentySprzedazyLinijki.DSL_CenaSprzedazyBrutto * 100) / (100 + dbo.DSL_DokumentySprzedazyLinijki.DSL_VATProcent), 2) AS salesTaxAmount, 
                         ISNULL(dbo.VKOS_KosztSprzedazy.VKOS_KosztRzeczywisty, 0) AS purchaseNetAmount, 0 AS exciseAmount
FROM            dbo.DSL_DokumentySprzedazyLinijki INNER JOIN
                         dbo.DSR_DokumentySprzedazyRachunki ON dbo.DSL_DokumentySprzedazyLinijki.DSL_DSRID = dbo.DSR_DokumentySprzedazyRachunki.DSR_ID AND dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL AND 
                         dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID NOT IN (4, 5, 6, 7) INNER JOIN
                         dbo.SSP_StanowiskaSprzedazy ON dbo.DSR_DokumentySprzedazyRachunki.DSR_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID INNER JOIN
                         dbo.SSG_StanowiskaSprzedazyGrupy ON dbo.SSP_StanowiskaSprzedazy.SSP_SSGID = dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID INNER JOIN
                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID INNER JOIN
                         dbo.ART_Artykuly ON dbo.DSL_DokumentySprzedazyLinijki.DSL_ARTID = dbo.ART_Artykuly.ART_ID INNER JOIN
                         dbo.JEM_JednostkiMiary ON dbo.ART_Artykuly.ART_JEMIDSprzedazy = dbo.JEM_JednostkiMiary.JEM_ID LEFT OUTER JOIN
                         dbo.VKOS_KosztSprzedazy ON dbo.VKOS_KosztSprzedazy.VKOS_DSLID = dbo.DSL_DokumentySprzedazyLinijki.DSL_ID
";
		DBIndex ind=new DBIndex();
        return view;
    }
}

}
