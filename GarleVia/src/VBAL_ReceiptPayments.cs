/*
 * Builds the definition of a SQL Server view that totals each receipt's payments per LOK_Skrot
 * code, sale or return direction and payment form, reading both payment-form slots of each sales
 * line. CreateView only fills a DBView with the view name and the full CREATE VIEW script and
 * returns it; it executes nothing itself.
 */
using System;

namespace GarleVia
{
	/// <summary>
	/// Holds no state; the static CreateView is its only member, so no instance is needed.
	/// </summary>
	public class VBAL_ReceiptPayments
	{
		/// <summary>
		/// Per-receipt payment totals for export, one half for each of the two payment-form slots.
		/// UNION ALL keeps rows that are identical across both halves, so a payment form used in both slots adds up.
		/// </summary>
		public static DBView CreateView()
		{
				DBView Result = new DBView();
								// _Name repeats the view name used in the CREATE VIEW statement of
								// the script below.
								Result._Name = "VBAL_ReceiptPayments";
								// Each half joins sales lines to their receipt, sale stand, stand
								// group, LOK row, payment form and currency, keeping lines with
								// null DSL_DataStorna, DSL_DLTID outside 4 to 7 and a nonzero slot
								// amount. Rows group by LOK_Skrot, receipt, payment form and
								// direction: 'S' when DSL_Ilosc is positive, else 'Z', so a zero
								// quantity counts as 'Z'. value sums the currency amount, falling
								// back per line to the base amount, and ABS makes both totals
								// positive, leaving the sign to paymentType. exchange averages
								// per-line currency/base ratios; AVG skips null ratios, and an
								// all-null group gives 1. Example: base 100 and 200 with currency
								// 25 and 50 give value 75, ValueOryginal 300 and exchange 0.25.
								Result._Text = "\r\n" +
"\r\n" +
"CREATE VIEW [dbo].[VBAL_ReceiptPayments]\r\n" +
"AS\r\n" +
"SELECT        dbo.LOK_Lokale.LOK_Skrot AS objectCode,\r\n" +
"\t\t\tDSR_ID AS receiptId,\r\n" +
"\t\t\tCASE WHEN DSL_Ilosc>0 THEN 'S' ELSE 'Z' END AS paymentType,\r\n" +
"\t\t\tABS(SUM(ISNULL(DSL_KwotaFP1WWalucie,DSL_KwotaFP1))) AS value,\r\n" +
"\t\t\tMAX(ISNULL(WAL.WAL_SymbolBankowy,'PLN')) AS currencyCode,\r\n" +
"\t\t\tISNULL(AVG(DSL_KwotaFP1WWalucie/DSL_KwotaFP1),1) AS exchange,\r\n" +
"\t\t\tABS(SUM(DSL_KwotaFP1)) AS ValueOryginal,\r\n" +
"\t\t\tFPL.FPL_Nr AS PaymentCode\r\n" +
"FROM            dbo.DSL_DokumentySprzedazyLinijki INNER JOIN\r\n" +
"                         dbo.DSR_DokumentySprzedazyRachunki \r\n" +
"\t\t\t\t\t\t ON \r\n" +
"\t\t\t\t\t\t DSL_DSRID = DSR_ID \r\n" +
"\t\t\t\t\t\t AND dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL AND \r\n" +
"                         dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID NOT IN (4, 5, 6, 7) AND\r\n" +
"\t\t\t\t\t\t DSL_KWOTAFP1<>0 INNER JOIN\r\n" +
"                         dbo.SSP_StanowiskaSprzedazy ON dbo.DSR_DokumentySprzedazyRachunki.DSR_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID INNER JOIN\r\n" +
"                         dbo.SSG_StanowiskaSprzedazyGrupy ON dbo.SSP_StanowiskaSprzedazy.SSP_SSGID = dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID INNER JOIN\r\n" +
"                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID INNER JOIN\r\n" +
"\t\t\t\t\t\t dbo.FPL_FormyPlatnosci FPL ON FPL_ID = DSL_FPLID1\r\n" +
"\t\t\t\t\t\t JOIN dbo.WAL_Waluty WAL ON WAL_ID = FPL.FPL_WALID\r\n" +
"\t\t\tGROUP BY\r\n" +
"\t\t\tLOK_Skrot,DSR_ID,CASE WHEN DSL_Ilosc>0 THEN 'S' ELSE 'Z' END,FPL.FPL_Nr\r\n" +
"\t\t\tUNION ALL\r\n" +
"SELECT        dbo.LOK_Lokale.LOK_Skrot AS objectCode,\r\n" +
"\t\t\tDSR_ID AS receiptId,\r\n" +
"\t\t\tCASE WHEN DSL_Ilosc>0 THEN 'S' ELSE 'Z' END AS paymentType,\r\n" +
"\t\t\tABS(SUM(ISNULL(DSL_KwotaFP2WWalucie,DSL_KwotaFP2))) AS value,\r\n" +
"\t\t\tMAX(ISNULL(WAL.WAL_SymbolBankowy,'PLN')) AS currencyCode,\r\n" +
"\t\t\tISNULL(AVG(DSL_KwotaFP2WWalucie/DSL_KwotaFP2),1) AS exchange,\r\n" +
"\t\t\tABS(SUM(DSL_KwotaFP2)) AS ValueOryginal,\r\n" +
"\t\t\tFPL.FPL_Nr AS PaymentCode\r\n" +
"FROM            dbo.DSL_DokumentySprzedazyLinijki INNER JOIN\r\n" +
"                         dbo.DSR_DokumentySprzedazyRachunki \r\n" +
"\t\t\t\t\t\t ON \r\n" +
"\t\t\t\t\t\t DSL_DSRID = DSR_ID \r\n" +
"\t\t\t\t\t\t AND dbo.DSL_DokumentySprzedazyLinijki.DSL_DataStorna IS NULL AND \r\n" +
"                         dbo.DSL_DokumentySprzedazyLinijki.DSL_DLTID NOT IN (4, 5, 6, 7) AND\r\n" +
"\t\t\t\t\t\t ISNULL(DSL_KWOTAFP2,0)<>0 INNER JOIN\r\n" +
"                         dbo.SSP_StanowiskaSprzedazy ON dbo.DSR_DokumentySprzedazyRachunki.DSR_SSPID = dbo.SSP_StanowiskaSprzedazy.SSP_ID INNER JOIN\r\n" +
"                         dbo.SSG_StanowiskaSprzedazyGrupy ON dbo.SSP_StanowiskaSprzedazy.SSP_SSGID = dbo.SSG_StanowiskaSprzedazyGrupy.SSG_ID INNER JOIN\r\n" +
"                         dbo.LOK_Lokale ON dbo.SSG_StanowiskaSprzedazyGrupy.SSG_LOKID = dbo.LOK_Lokale.LOK_ID INNER JOIN\r\n" +
"\t\t\t\t\t\t dbo.FPL_FormyPlatnosci FPL ON FPL_ID = DSL_FPLID2\r\n" +
"\t\t\t\t\t\t JOIN dbo.WAL_Waluty WAL ON WAL_ID = FPL.FPL_WALID\r\n" +
"\t\t\tGROUP BY\r\n" +
"\t\t\tLOK_Skrot,DSR_ID,CASE WHEN DSL_Ilosc>0 THEN 'S' ELSE 'Z' END,FPL.FPL_Nr\r\n";


										
											DBIndex Index = new DBIndex();
										

				// The returned view carries only the name and the script text.
				return Result;
		}
	}
}
